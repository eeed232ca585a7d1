/*
 * These tests drive the game with the same typed commands the program reads, and check the text
 * report that Example.Do returns. All tests share static game state, and Open resets it by loading
 * a scene. Loading a scene removes every object that is not kept, while the kept network manager
 * carries over. Host reaches a running match from the Offline scene. The assertions then check
 * turning, scoping, shooting, enemies, the timer, the scoreboard and the remote player, using
 * numbers that follow from the 0.02 s frame.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Only the last line's report is returned; the earlier ones are discarded. With no lines the
    /// result is "".
    /// </summary>
    static string Do(params string[] lines) => lines.Aggregate("", (output, line) => Example.Do(line));

    static string Open(string scene, params string[] lines)
    {
        // Forces Example's static constructor to run first. Otherwise LoadScene would fire before
        // Build is attached to sceneLoaded, and the scene would stay empty.
        RuntimeHelpers.RunClassConstructor(typeof(Example).TypeHandle);
        SceneManager.LoadScene(scene);
        return Do(lines);
    }

    static Enemy[] Host()
    {
        // Clicking Button in Offline hosts the match. The 0.1 s wait runs 5 frames so Start
        // methods and spawns happen.
        Open("Offline", "click Button", "wait 0.1");
        return GameObject.FindObjectsOfType<Enemy>();
    }

    /// <summary>
    /// The player sits at the origin with yaw 0, whose forward is +z. So z 10 is in front of the
    /// player and z -10 is behind.
    /// </summary>
    static void Place(Enemy enemy, float z) => enemy.transform.position = new Vector3(0, 0, z);

    [Fact]
    public void MenuButtonsOpenTheirScenes()
    {
        Assert.StartsWith("scene Tutorial", Open("Menu", "click How to Play"));
        Assert.StartsWith("scene Menu", Do("click Back"));
        Assert.StartsWith("scene Offline", Do("click Play"));
    }

    [Fact]
    public void HostingOpensTheMatchAndLeavingReturnsToOffline()
    {
        Host();
        var player = GameObject.FindObjectsOfType<Player>().Single();
        Assert.Equal("Player " + player.GetComponent<NetworkIdentity>().netId, player.name);
        Assert.True(player.isLocalPlayer && GameObject.Find("Canvas").activeInHierarchy);
        Assert.False(GameObject.Find("Main Camera").GetComponent<AudioListener>().enabled);
        Assert.StartsWith("scene Offline", Do("click Button (3)"));
        Assert.StartsWith("scene Online", Do("click Button"));
    }

    [Fact]
    public void JoiningConnectsToTheHostAddressAndBackOpensMenu()
    {
        var log = new System.IO.StringWriter();
        System.Console.SetError(log);
        Open("Offline", "click Button (1)");
        Assert.Equal("127.0.0.1", NetworkManager.singleton.networkAddress);
        Assert.Contains("127.0.0.1:7777", log.ToString());
        Assert.StartsWith("scene Menu", Do("click Button (2)"));
    }

    [Fact]
    public void RightHalfTouchTurnsThePlayerWithinThePitchLimits()
    {
        Host();
        // The touch is held for 99 frames, so 19.8 means 0.2 degrees of yaw per frame. The second
        // touch doubles it to 39.6, and pitch stops at 30 and at -10.
        Assert.Contains("yaw 19.8 pitch 30.0", Do("touch 1000 300 1000 -4000", "wait 2"));
        Assert.Contains("yaw 39.6 pitch -10.0", Do("touch 1000 300 1000 4000", "wait 2"));
        // x 100 is left of the middle of the 1280-wide screen, so the yaw does not change.
        Assert.Contains("yaw 39.6 pitch -10.0", Do("touch 100 300 1000 -4000", "wait 1"));
        // A touch added directly is not cleared until the wait's last frame, so it is held for 49
        // frames: 39.6 + 49 × 0.2 = 49.4.
        Input.touches.Add(new Touch { position = new Vector2(1000, 300), deltaPosition = new Vector2(1000, 0), fingerId = 2 });
        Assert.Contains("yaw 49.4 pitch -10.0", Do("wait 1"));
    }

    [Fact]
    public void ScopeZoomsAndSwapsTheButtons()
    {
        Host();
        var canvas = GameObject.Find("Canvas").transform;
        // Indices 0, 3 and 5 are Scope, ScopeUp and ScopeDown, in the order Build adds them.
        string Shown() => string.Concat(new[] { 0, 3, 5 }.Select(i => canvas.GetChild(i).gameObject.activeInHierarchy ? 1 : 0));
        Assert.Contains("view 5", Do("click ScopeUp"));
        Assert.Equal("101", Shown());
        Assert.Contains("view 60", Do("click ScopeDown"));
        Assert.Equal("010", Shown());
    }

    [Fact]
    public void ShootingKillsAndScoresOncePerEnemyAndShot()
    {
        var enemies = Host();
        foreach (var enemy in enemies)
        {
            Place(enemy, -10);
        }
        // Every enemy is behind the player, so the ray hits nothing and the score text stays
        // empty. The 0.7 s wait lets the next shot through.
        Assert.Contains("Your Score: \n", Do("click Shoot", "wait 0.7"));
        Place(enemies[0], 10);
        Assert.Contains("Your Score: Your Score :  100", Do("click Shoot"));
        Assert.True(enemies[0].dead && enemies[0].GetComponent<Animator>().GetBool("IsDead"));
        Assert.True(GameObject.FindObjectsOfType<PlayerShoot>().Single().ShootSfx.isPlaying);
        Place(enemies[1], 5);
        // This shot comes straight after the last one without a wait, so the enemy in front
        // survives.
        Do("click Shoot");
        Assert.False(enemies[1].dead);
        Place(enemies[1], -10);
        // The dead enemy is still in front, but the score stays at 100, so a dead enemy is not
        // scored twice.
        Assert.Contains("Your Score: Your Score :  100", Do("wait 0.7", "click Shoot"));
        Assert.Equal(new Vector3(0, 0, 10), enemies[0].transform.position);
        Assert.DoesNotContain(enemies[0].name + " ", Do("wait 1.5"));
        Assert.Throws<KeyNotFoundException>(() => EnemyManager.GetEnemy(enemies[0].name));
    }

    [Fact]
    public void EnemiesSpawnRegisterAndPatrol()
    {
        var enemies = Host();
        Assert.Equal(3, enemies.Count(e => e.GetComponent<NavMeshAgent>() != null));
        Assert.Equal(6, enemies.Length);
        Assert.All(enemies, e => Assert.Same(e, EnemyManager.GetEnemy("Enemy " + e.GetComponent<NetworkIdentity>().netId)));
        var points = GameObject.FindGameObjectsWithTag("PatrolPoint").Select(p => p.transform.position).ToList();
        var agent = enemies.First(e => e.GetComponent<NavMeshAgent>() != null).GetComponent<NavMeshAgent>();
        // The agent moves 3.5 × 0.02 = 0.07 per frame. After 50 frames it has covered 3.5 of the
        // 10, leaving 6.5.
        agent.transform.position = agent.destination + new Vector3(0, 0, 10);
        Do("wait 1");
        Assert.Equal("(0.0, 0.0, 6.5)", (agent.transform.position - agent.destination).ToString());
        var first = agent.destination;
        agent.transform.position = first;
        // The agent is standing on its point, so it is given up to 50 frames to pick another one.
        for (int frame = 0; frame < 50 && agent.destination.Equals(first); frame++)
        {
            Do("wait 0.02");
        }
        Assert.NotEqual(first, agent.destination);
        Assert.Contains(agent.destination, points);
        Do("wait 15");
        // Fifteen seconds later the count has grown from 6 to 9 enemies.
        Assert.Equal(9, GameObject.FindObjectsOfType<Enemy>().Length);
    }

    [Fact]
    public void TimerCountsDownFromThreeSecondsInAndEndsTheMatch()
    {
        Host();
        // The pattern accepts any last digit, so small frame rounding does not fail the test.
        Assert.Matches(@"Timer: 99\.9\d\n", Do("wait 3"));
        Assert.StartsWith("scene ScoreBoard", Do("wait 101"));
    }

    [Fact]
    public void ScoreBoardShowsTheScoresAndGoesHome()
    {
        foreach (var enemy in Host())
        {
            Place(enemy, 10);
        }
        // All enemies stand in one spot in front, and a single shot scores 100.
        Assert.Contains("Score1: Your Score : 100", Do("click Shoot", "wait 104"));
        Assert.StartsWith("scene Offline", Do("click Home"));
    }

    [Fact]
    public void RemotePlayerIsSetUpAndItsScoreIsTheOpponents()
    {
        Host();
        Do("join", "wait 0.1");
        var remote = GameObject.FindObjectsOfType<Player>().Single(p => !p.isLocalPlayer).gameObject;
        Assert.Equal("Player " + remote.GetComponent<NetworkIdentity>().netId, remote.name);
        Assert.False(remote.GetComponent<PlayerController>().enabled || remote.GetComponent<PlayerShoot>().enabled);
        // The remote player's child 7 is its camera part, and layer 8 is RemotePlayer.
        Assert.False(remote.transform.GetChild(7).gameObject.activeInHierarchy);
        Assert.Equal(8, remote.layer);
        // Scoring on the remote player raises the opponent's score, not the local one.
        remote.GetComponent<Player>().score();
        Assert.Contains("Opponent Score: Opponent Score :  100", Do("wait 0.1"));
        Assert.Contains("Score2: Opponent Score : 100", Do("wait 104"));
    }
}
