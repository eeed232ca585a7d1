// A plain stand-in for Unity's UNet networking as the host sees it: this process is the server and its local client.
namespace UnityEngine.Networking;

public class CommandAttribute : Attribute
{
}

public class ClientRpcAttribute : Attribute
{
}

public class ClientAttribute : Attribute
{
}

public class SyncVarAttribute : Attribute
{
    public string hook;
}

public struct NetworkInstanceId
{
    public uint Value;

    public NetworkInstanceId(uint value) => Value = value;

    public override string ToString() => Value.ToString();
}

public class NetworkIdentity : Behaviour
{
    public NetworkInstanceId netId { get; internal set; }
    public bool isLocalPlayer { get; internal set; }
}

public class NetworkBehaviour : MonoBehaviour
{
    public bool isServer => NetworkServer.active;
    public bool isLocalPlayer => GetComponent<NetworkIdentity>().isLocalPlayer;

    public virtual void OnStartServer()
    {
    }
}

public static class NetworkServer
{
    static uint lastId;

    public static bool active { get; internal set; }

    /// <summary>
    /// Spawn here only numbers the object and calls OnStartServer, whether or not the server is
    /// active; UNet's Spawn also replicates the object to connected clients.
    /// </summary>
    public static void Spawn(GameObject obj)
    {
        obj.GetComponent<NetworkIdentity>().netId = new NetworkInstanceId(++lastId);
        foreach (var behaviour in obj.components.OfType<NetworkBehaviour>())
        {
            behaviour.OnStartServer();
        }
    }
}

public class NetworkManager : MonoBehaviour
{
    public static NetworkManager singleton;
    public string networkAddress = "localhost";
    public int networkPort = 7777;
    public string onlineScene, offlineScene;
    public GameObject playerPrefab;

    protected void Awake()
    {
        singleton = this;
        DontDestroyOnLoad(gameObject);
    }

    public void StartHost()
    {
        NetworkServer.active = true;
        SceneManagement.SceneManager.LoadScene(onlineScene);
        foreach (var g in GameObject.Active.Where(g => g.GetComponent<NetworkIdentity>() != null))
        {
            NetworkServer.Spawn(g);
        }
        var player = Instantiate(playerPrefab, default, default);
        player.GetComponent<NetworkIdentity>().isLocalPlayer = true;
        NetworkServer.Spawn(player);
    }

    public void StopHost()
    {
        NetworkServer.active = false;
        SceneManagement.SceneManager.LoadScene(offlineScene);
    }

    /// <summary>
    /// This only logs the address, unlike UNet's StartClient, which connects to it and returns a
    /// client.
    /// </summary>
    public void StartClient() => Debug.Log("Connecting to " + networkAddress + ":" + networkPort);
}
