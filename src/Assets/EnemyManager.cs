/*
 * Static registry that maps keys of the form "Enemy " plus a network id to Enemy components, so
 * that a hit object's name can be looked up.
 */
using UnityEngine;
using System.Collections.Generic;


public class EnemyManager : MonoBehaviour
{

    static Dictionary<string, Enemy> Enemies = new Dictionary<string, Enemy>();


    public static void RegisterEnemy(string Id, Enemy _enemy)
    {
        string enemyID = ("Enemy " + Id);
        // Dictionary.Add throws if the same key is registered twice.
        Enemies.Add(enemyID, _enemy);

        _enemy.transform.name = enemyID;
    }

    public static void UnRegisterEnemy(string _enemyId)
    {
        Enemies.Remove(_enemyId);
    }

    public static Enemy GetEnemy(string _enemyID)
    {
        // The indexer throws KeyNotFoundException for a name that was never registered.
        return Enemies[_enemyID];
    }

}
