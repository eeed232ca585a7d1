/*
 * Spawns enemies through the network server. On server start it creates three moving and three
 * still enemies, and every 15 seconds it adds two moving enemies and one still one. Each enemy
 * gets a random position in a 40 by 40 square centred on the origin at height zero and a random
 * yaw. Each is instantiated locally, then NetworkServer.Spawn replicates it to clients. The shared
 * counter noOfEnemies is reset to zero before every loop.
 */
using UnityEngine;
using UnityEngine.Networking;

public class EnemySpawner : NetworkBehaviour
{

    public GameObject enemyPrefab;

    public GameObject StillEnemy;

    private float SpawnTimer = 15f;


    int noOfEnemies = 0;

    // Update is called once per frame
    void Update()
    {
        // The countdown starts at 15 and goes back to 15 after each request, so a wave is asked
        // for roughly every 15 seconds.
        SpawnTimer -= Time.deltaTime;

        if (SpawnTimer <= 0)
        {

            CmdSpawnEnemies();
            SpawnTimer = 15;

            
        }
    }

    public override void OnStartServer()
    {

        noOfEnemies = 0;
        while (noOfEnemies < 3)
        {
            Vector3 spawn = new Vector3(Random.Range(-20f, 20f), 0, Random.Range(-20f, 20f));
            // With integer arguments Random.Range returns 0 to 179, so the yaw is a whole number
            // of degrees below 180.
            Quaternion rotation = Quaternion.Euler(0f, Random.Range(0, 180), 0f);
            GameObject Enemy = Instantiate(enemyPrefab, spawn, rotation);

            NetworkServer.Spawn(Enemy);
            noOfEnemies++;
        }


        noOfEnemies = 0;
        while (noOfEnemies < 3)
        {
            Vector3 spawn = new Vector3(Random.Range(-20f, 20f), 0, Random.Range(-20f, 20f));
            Quaternion rotation = Quaternion.Euler(0f, Random.Range(0, 180), 0f);
            GameObject Enemy = Instantiate(StillEnemy, spawn, rotation);

            NetworkServer.Spawn(Enemy);
            noOfEnemies++;

           
        }




        base.OnStartServer();
    }

    [Command]
    void CmdSpawnEnemies()
    {
   noOfEnemies = 0;

        while (noOfEnemies < 2)
        {
            Vector3 spawn = new Vector3(Random.Range(-20f, 20f), 0, Random.Range(-20f, 20f));
            Quaternion rotation = Quaternion.Euler(0f, Random.Range(0, 180), 0f);
            GameObject Enemy = Instantiate(enemyPrefab, spawn, rotation);

            NetworkServer.Spawn(Enemy);
            noOfEnemies++;
        }

        noOfEnemies = 0;
        while (noOfEnemies < 1)
        {
            Vector3 spawn = new Vector3(Random.Range(-20f, 20f), 0, Random.Range(-20f, 20f));
            Quaternion rotation = Quaternion.Euler(0f, Random.Range(0, 180), 0f);
            GameObject Enemy = Instantiate(StillEnemy, spawn, rotation);

            NetworkServer.Spawn(Enemy);
            noOfEnemies++;


        }
    }
}
