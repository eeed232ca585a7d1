/*
 * Button handlers that switch scenes by name: Play opens Offline, HowtoPlay opens Tutorial and
 * GoBack returns to Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{

    public void Play()
    {
        SceneManager.LoadScene("Offline");
    }

    public void HowtoPlay()
    {

        SceneManager.LoadScene("Tutorial");
    }


    public void GoBack()
    {
        SceneManager.LoadScene("Menu");
    }
}
