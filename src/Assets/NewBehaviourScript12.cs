/*
 * Registers a stationary enemy in EnemyManager under its network id at start. When the object is
 * disabled it removes the entry by the object's name, which registration set to that key.
 */
using UnityEngine;
using UnityEngine.Networking;


[RequireComponent(typeof(Enemy))]
public class NewBehaviourScript12 : NetworkBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        string id = GetComponent<NetworkIdentity>().netId.ToString();

        Enemy enemy = GetComponent<Enemy>();

        EnemyManager.RegisterEnemy(id, enemy);

    }


    void OnDisable()
    {
        EnemyManager.UnRegisterEnemy(transform.name);
    }
}
