/*
 * Fires a hitscan shot from the camera when shoot is called, at most once every 0.6 seconds. A
 * raycast of up to 600 units against the mask looks for an Enemy-tagged collider. If the registry
 * shows that enemy is still alive, the local player scores. The hit object's name, which is its
 * registry key, goes to the server, which calls the enemy's damage RPC so every client plays the
 * death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.Networking;
public class PlayerShoot : NetworkBehaviour
{
    public Camera cam;
    public LayerMask mask;

    Player playerScript;
    public AudioSource ShootSfx;
    bool Shooting;

    // Start is called before the first frame update
    void Start()
    {
        playerScript = GetComponent<Player>();


    }

    // Update is called once per frame
    void Update()
    {
    }



    [Client]
    public void shoot()
    {
        if (!Shooting)
        {
            // The flag stays set until the IsShooting coroutine clears it 0.6 seconds later, so
            // calls in between do nothing.
            Shooting = true;
            ShootSfx.Play();
            RaycastHit hit;
            if (Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, 600, mask))
            {

                if(hit.collider.tag == "Enemy")
                {
                    if (!EnemyManager.GetEnemy(hit.collider.name).dead )
                    {
                        playerScript.score();
                    }
                    CmdPlayerShot(hit.collider.name);
                }

            }
            
            StartCoroutine(IsShooting());
        }
    }


    [Command]
    void CmdPlayerShot(string id)
    {
        Debug.Log(id + " has been shot.");
        EnemyManager.GetEnemy(id).RpcTakeDamage();
    }

    IEnumerator IsShooting()
    {
        yield return new WaitForSeconds(0.6f);
        Shooting = false;

    }



}
