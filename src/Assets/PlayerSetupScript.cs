/*
 * Sets a player object up as local or remote at start. On remote copies it disables the listed
 * behaviours, hides the eighth child and moves the object to the RemotePlayer layer. It renames
 * every copy to Player plus its network id and turns off the audio listener on the
 * MainCamera-tagged object.
 */
using UnityEngine;
using UnityEngine.Networking;

public class PlayerSetupScript : NetworkBehaviour

{
    public Behaviour[] componentstodisable;

    private GameObject cam;
    string remoteLayer = "RemotePlayer";
    

    // Start is called before the first frame update
    void Start()
    {

        cam = GameObject.FindGameObjectWithTag("MainCamera");
        if (!isLocalPlayer)
        {
            for (int i = 0; i < componentstodisable.Length; i++)
            {
                componentstodisable[i].enabled = false;
                // These two steps sit inside the loop, so they run only when componentstodisable
                // is not empty.
                transform.GetChild(7).gameObject.SetActive(false);
                gameObject.layer = LayerMask.NameToLayer(remoteLayer);

            }
        }
        transform.name = ("Player " + GetComponent<NetworkIdentity>().netId);
        cam.GetComponent<AudioListener>().enabled = false;


    }

   
}
