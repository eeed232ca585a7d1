/*
 * Switches the scoped view on and off by toggling fixed child indices of the ui object and the
 * player camera's zoom, and forwards shooting to the player.
 */
using UnityEngine;
using UnityEngine.Networking;

public class UiManager : NetworkBehaviour {

    public GameObject player;
    public GameObject ui;

    void Update()
    {
        // Hides the whole interface once the player object is destroyed.
        if (player == null)
        {
            ui.SetActive(false);
        }
    }

    public void ScopeUp()
    {
        ui.transform.GetChild(0).gameObject.SetActive(true);
        // Field of view 5 gives the zoomed scope view; ScopeDown restores 60.
        player.transform.GetChild(7).GetComponent<Camera>().fieldOfView = 5;
        ui.transform.GetChild(3).gameObject.SetActive(false);
        ui.transform.GetChild(5).gameObject.SetActive(true);
    }

    public void ScopeDown()
    {
        ui.transform.GetChild(0).gameObject.SetActive(false);
        player.transform.GetChild(7).GetComponent<Camera>().fieldOfView = 60;
        ui.transform.GetChild(3).gameObject.SetActive(true);
        ui.transform.GetChild(5).gameObject.SetActive(false);
    }

    public void Shoot()
    {
        player.GetComponent<PlayerShoot>().shoot();
    }
}
