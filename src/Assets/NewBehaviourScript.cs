/*
 * Registers a moving enemy and, on the server only, gives it a random patrol. At start it
 * registers the Enemy component under its network id, then sends the agent to a randomly chosen
 * PatrolPoint-tagged object. Each frame, once the enemy is within 1.5 units of that point, it
 * picks another at random, which can be the same one.
 */
using UnityEngine.Networking;
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(Enemy))]
public class NewBehaviourScript : NetworkBehaviour

{

    NavMeshAgent navMeshAgent;
    public Animator anim;
    GameObject[] Points;
    Vector3 currentPos;


    // Start is called before the first frame update
    void Start()
    {
    
    string id = GetComponent<NetworkIdentity>().netId.ToString();

        Enemy enemy = GetComponent<Enemy>();

        EnemyManager.RegisterEnemy(id, enemy);


        // Every peer registers the enemy so hits can be looked up anywhere, but only the server
        // steers it.
        if (!isServer)
        {
            return;

        }
        
        Points = GameObject.FindGameObjectsWithTag("PatrolPoint");
        navMeshAgent = GetComponent<NavMeshAgent>();


        currentPos = Points[Random.Range(0, Points.Length)].transform.position;

        navMeshAgent.SetDestination(currentPos);

    }

    // Update is called once per frame
    void Update()
    {
        if (!isServer)
        {
            return;

        }
        if (Vector3.Distance(transform.position, currentPos) < 1.5f)
        {

            currentPos = Points[Random.Range(0, Points.Length)].transform.position;
            navMeshAgent.SetDestination(currentPos);

        }
    }

    void OnDisable()
    {
        // RegisterEnemy renamed the object to its key, so transform.name matches the dictionary
        // entry.
        EnemyManager.UnRegisterEnemy(transform.name);
    }
}
