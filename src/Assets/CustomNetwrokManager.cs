/*
 * Extends the network manager so that menu buttons start a host or a client on port 7777, and
 * rewires those buttons whenever a scene loads. Update keeps one subscription of each setup
 * handler to scene loading. When the Offline scene loads, its three buttons are bound to hosting,
 * joining and going back to the menu. When the Online scene loads, one button is bound to stopping
 * the host.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class CustomNetwrokManager : NetworkManager
{
    public string hostAddress = "192.168.43.1";

    public void StartHosting()
    {
        SetPort();
        NetworkManager.singleton.StartHost();
    }

    public void JoinGame() {
        // Clients connect to whatever hostAddress holds, and hostAddress can be changed in the
        // inspector.
        NetworkManager.singleton.networkAddress = hostAddress;
        SetPort();
        NetworkManager.singleton.StartClient();
    }


    void SetPort()
    {
        NetworkManager.singleton.networkPort = 7777;
    }


    void Update()
    {
        // Removing each handler before adding it again keeps it subscribed exactly once, however
        // many frames run.
        SceneManager.sceneLoaded -= SetupMenuSceneButton;
        SceneManager.sceneLoaded -= SetupGameSceneButton;
        SceneManager.sceneLoaded += SetupMenuSceneButton;
        SceneManager.sceneLoaded += SetupGameSceneButton;
    }


    void SetupMenuSceneButton(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Offline")
        {

            // Existing listeners are cleared first, so a button loaded again never fires its
            // action twice.
            GameObject.Find("Button").GetComponent<Button>().onClick.RemoveAllListeners();
            GameObject.Find("Button").GetComponent<Button>().onClick.AddListener(StartHosting);

            GameObject.Find("Button (1)").GetComponent<Button>().onClick.RemoveAllListeners();
            GameObject.Find("Button (1)").GetComponent<Button>().onClick.AddListener(JoinGame);

            GameObject.Find("Button (2)").GetComponent<Button>().onClick.RemoveAllListeners();
            GameObject.Find("Button (2)").GetComponent<Button>().onClick.AddListener(Goback);


        }

    }

    void SetupGameSceneButton(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Online")
        {
            GameObject.Find("Button (3)").GetComponent<Button>().onClick.RemoveAllListeners();
            GameObject.Find("Button (3)").GetComponent<Button>().onClick.AddListener(StopHost);

        }
     

    }


    public void Goback()
    {
        SceneManager.LoadScene("Menu");
    }
}
