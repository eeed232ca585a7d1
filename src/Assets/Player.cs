/*
 * Tracks a player's score in a synced variable and shows it on the canvas. Calling score adds 100,
 * writes the total to the second child text of the Canvas-tagged object and sends it to the
 * server. The sync hook updates the opponent text on copies that are not the local player. Every
 * frame the value is saved to PlayerPrefs, under ScorePlayer1 for the local player and
 * ScorePlayer2 otherwise, where the scoreboard scene reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class Player : NetworkBehaviour
{
    [SyncVar (hook = "MyHook")]
    private int myScore;


    GameObject Canvas;

    private UiManager ui;
    // Start is called before the first frame update
    void Start()
    {
     // The UiManager on the GameManager object takes this object as its player only on the local
     // player's copy.
     ui = GameObject.Find("GameManager").   GetComponent<UiManager>();
         
        if(ui != null && isLocalPlayer)
        {
            ui.player = gameObject;
        }

        ui.ui.SetActive(true);

        Canvas = GameObject.FindGameObjectWithTag("Canvas");

 


    }

    // Update is called once per frame
    void Update()
    {

        if (isLocalPlayer)
        {
            PlayerPrefs.SetInt("ScorePlayer1", myScore);
        }
        if (!isLocalPlayer)
        {
            PlayerPrefs.SetInt("ScorePlayer2", myScore);
        }
        
    }

    public void score()
    {

        myScore = myScore + 100;
        Canvas.transform.GetChild(1).GetComponent<Text>().text = "Your Score :  " + myScore.ToString();

        CmdScore(myScore);
        
    }

    [Command]
    void CmdScore(int score)
    {
        if (!isLocalPlayer)
        {

            myScore = score;
            Canvas.transform.GetChild(2).GetComponent<Text>().text = "Opponent Score :  " + myScore.ToString();
            Debug.Log(myScore);
        }
    }


    void MyHook(int newValue)
    {
        myScore = newValue;

        if (!isLocalPlayer)
        {
            Canvas.transform.GetChild(2).GetComponent<Text>().text = "Opponent Score :  " + myScore.ToString();
        }
        Debug.Log("Value changed");

    }



}
