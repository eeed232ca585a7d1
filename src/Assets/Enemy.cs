/*
 * Marks an enemy dead on every client when the server calls the damage RPC, then plays its death
 * animation, stops it in place and destroys it 1.5 seconds later.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.AI;

public class Enemy : NetworkBehaviour
{
    Animator anim;
    NavMeshAgent navMeshAgent;

    
    public bool dead = false;



    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        navMeshAgent = GetComponent<NavMeshAgent>();
    }

   

    [ClientRpc]
    public void RpcTakeDamage()
    {
        dead = true;
        anim.SetBool("IsDead", true);

        if (navMeshAgent != null)
        {
            // Sending the agent to its own position halts its movement.
            navMeshAgent.SetDestination(transform.position);
        }

        Destroy(gameObject, 1.5f);


    }


   


   
}
