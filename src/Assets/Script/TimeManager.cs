/*
 * Runs a networked match clock: three seconds after Start, each Update sends a command that lowers
 * the server's synced Timer by the frame time and relays a value to every client for display and
 * the ScoreBoard switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
public class TimeManager : NetworkBehaviour {

    public GameObject Canvas;

    [SyncVar]
    float Timer = 100;

    bool MatchStarted;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(Match());
    }

    void Update()
    {
        if (MatchStarted == true)
        {
            CmdTimerChange(Timer);
        }
        Debug.Log(Network.connections.Length);
    }
    [Command]
    void CmdTimerChange(float time)
    {
        Timer = Timer - Time.deltaTime;
        // Clients receive the value the caller passed in, not the Timer just decremented.
        RpcTimerChange(time);
    }

    [ClientRpc]
    void RpcTimerChange(float t)
    {
        // Shows two decimals, so 12.345 appears as 12.35.
        Canvas.transform.GetChild(8).GetComponent<Text>().text = t.ToString("F2");
        if (t <= 0)
        {
            SceneManager.LoadScene("ScoreBoard");
        }
    }

    IEnumerator Match()
    {
        yield return new WaitForSeconds(3);
        MatchStarted = true;
    }
}
