/*
 * Shows the last saved scores for both players from PlayerPrefs, which return 0 for keys never
 * set. Its button goes back to the Offline scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreBoardManager : MonoBehaviour
{

    public Text Score1;
    public Text Score2;

    private void Start()
    {
        Score1.text = ("Your Score : " + PlayerPrefs.GetInt("ScorePlayer1"));
        Score2.text = ("Opponent Score : " + PlayerPrefs.GetInt("ScorePlayer2"));
    }

    public void GOtoHome()
    {

        SceneManager.LoadScene("Offline");
    }
}
