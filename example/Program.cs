// The start: does the Unity player's part, building what each scene and prefab holds and running frames from typed input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The loop starts with an empty line, so the first call prints the state built at start-up before
// any input is read. Split of "" gives one empty word, which matches no command.
var line = "";
do
{
    Console.WriteLine(Example.Do(line));
}
while ((line = Console.ReadLine()) != null);

public static class Example
{
    /// <summary>
    /// This runs on first use of Example, and the order of its steps matters. The sceneLoaded
    /// handler must be attached before LoadScene("Menu"), or the Menu scene would be loaded with
    /// nothing built in it. The network manager is created before that load so that it exists when
    /// the first scene is built.
    /// </summary>
    static Example()
    {
        // Naming layer 8 makes NameToLayer("RemotePlayer") return 8 rather than -1.
        LayerMask.layers[8] = "RemotePlayer";
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
        var network = new GameObject("NetworkManager").AddComponent<CustomNetwrokManager>();
        network.onlineScene = "Online";
        network.offlineScene = "Offline";
        // The constructor that takes a method does not add the object to the scene. Each
        // Instantiate of this prefab calls PlayerPrefab again and gets a fresh player.
        network.playerPrefab = new GameObject(PlayerPrefab);
        network.hostAddress = "127.0.0.1";
        // Time.fixedDeltaTime divided by itself rounds to 1, so this runs exactly one frame before
        // the menu loads.
        Frames.Run(Time.fixedDeltaTime);
        SceneManager.LoadScene("Menu");
    }

    public static string Do(string line)
    {
        // Split always gives at least one word, so words[0] is safe even for an empty line.
        var words = line.Split(' ');
        if (words[0] == "click")
        {
            // Substring(6) skips "click " and keeps the rest, so names with spaces such as "How to
            // Play" work. An unknown name, or an object without a Button, does nothing because of
            // the ?. operators.
            GameObject.Find(line.Substring(6))?.GetComponent<Button>()?.onClick.Invoke();
        }
        if (words[0] == "touch")
        {
            // The expected form is "touch x y dx dy". Fewer than four numbers throws an index
            // error, and text that is not a number throws in float.Parse.
            var v = words.Skip(1).Select(float.Parse).ToArray();
            Input.touches.Add(new Touch { position = new Vector2(v[0], v[1]), deltaPosition = new Vector2(v[2], v[3]), fingerId = Input.touchCount });
        }
        if (words[0] == "join")
        {
            // This copy of the prefab never gets isLocalPlayer set, so it stands in for a second,
            // remote player.
            NetworkServer.Spawn(GameObject.Instantiate(NetworkManager.singleton.playerPrefab, default, default));
        }
        if (words[0] == "wait")
        {
            // All but the last frame run with the typed touches held, and the last frame runs with
            // them cleared. For "wait 2", 1.98 s gives 99 frames with the touches and then 1 frame
            // without, 100 frames in all.
            Frames.Run(float.Parse(words[1]) - Time.fixedDeltaTime);
            Input.touches.Clear();
            Frames.Run(Time.fixedDeltaTime);
        }
        // Pitch is read from child 7, the part that carries the camera in PlayerPrefab.
        return string.Join("\n", new[] { "scene " + SceneManager.GetActiveScene().name }
            .Concat(GameObject.FindObjectsOfType<Text>().Select(t => t.name + ": " + t.text))
            .Concat(GameObject.FindObjectsOfType<Player>().Select(p => $"{p.name} yaw {p.transform.eulerAngles.y:F1} pitch {p.transform.GetChild(7).localEulerAngles.x:F1} view {p.GetComponent<PlayerShoot>().cam.fieldOfView}"))
            .Concat(GameObject.FindObjectsOfType<Enemy>().Select(e => e.name + " " + e.transform.position)));
    }

    /// <summary>
    /// Called from sceneLoaded after the scene's old objects are removed. Scenes with other names
    /// get no objects.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "Menu" || scene == "Tutorial")
        {
            var menu = new GameObject("Menu").AddComponent<Menu>();
            if (scene == "Menu")
            {
                AddButton("Play", menu.Play);
                AddButton("How to Play", menu.HowtoPlay);
            }
            else
            {
                AddButton("Back", menu.GoBack);
            }
        }
        if (scene == "Offline")
        {
            // These three buttons get no listener here.
            AddButton("Button");
            AddButton("Button (1)");
            AddButton("Button (2)");
        }
        if (scene == "Online")
        {
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<AudioListener>();
            foreach (var (x, z) in new[] { (-18, -6), (-6, 18), (6, -18), (18, 6) })
            {
                new GameObject("PatrolPoint") { tag = "PatrolPoint" }.transform.position = new Vector3(x, 0, z);
            }
            var canvas = new GameObject("Canvas") { tag = "Canvas" };
            var manager = new GameObject("GameManager");
            manager.AddComponent<NetworkIdentity>();
            var ui = manager.AddComponent<UiManager>();
            ui.ui = canvas;
            manager.AddComponent<TimeManager>().Canvas = canvas;
            var spawner = manager.AddComponent<EnemySpawner>();
            spawner.enemyPrefab = new GameObject(() => EnemyPrefab(true));
            spawner.StillEnemy = new GameObject(() => EnemyPrefab(false));
            // Canvas children keep this order: 0 Scope, 1 Your Score, 2 Opponent Score, 3 ScopeUp,
            // 4 Button (3), 5 ScopeDown, 6 Shoot, 7 Joystick, 8 Timer. Code that reads them by
            // index relies on it.
            AddChild("Scope", canvas).SetActive(false);
            AddText("Your Score", canvas);
            AddText("Opponent Score", canvas);
            AddButton("ScopeUp", ui.ScopeUp, canvas);
            AddButton("Button (3)", null, canvas);
            AddButton("ScopeDown", ui.ScopeDown, canvas).SetActive(false);
            AddButton("Shoot", ui.Shoot, canvas);
            AddChild("Joystick", canvas);
            AddText("Timer", canvas);
        }
        if (scene == "ScoreBoard")
        {
            var board = new GameObject("ScoreBoardManager").AddComponent<ScoreBoardManager>();
            board.Score1 = AddText("Score1");
            board.Score2 = AddText("Score2");
            AddButton("Home", board.GOtoHome);
        }
    }

    static GameObject PlayerPrefab()
    {
        var player = new GameObject("Player");
        player.AddComponent<NetworkIdentity>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        var sound = player.AddComponent<AudioSource>();
        player.AddComponent<Player>();
        var shoot = player.AddComponent<PlayerShoot>();
        var controller = player.AddComponent<PlayerController>();
        // Eight parts are added so that GetChild(7) below, and in Do, finds the camera part.
        for (int i = 0; i < 8; i++)
        {
            AddChild("Part " + i, player);
        }
        // The chained assignment makes the shooter and the controller share one camera.
        shoot.cam = controller.cam = player.transform.GetChild(7).gameObject.AddComponent<Camera>();
        // NameToLayer("Default") is 0, so the mask value is 1 and shots test only colliders on
        // layer 0.
        shoot.mask = new LayerMask { value = 1 << LayerMask.NameToLayer("Default") };
        shoot.ShootSfx = sound;
        player.AddComponent<PlayerSetupScript>().componentstodisable = new Behaviour[] { controller, shoot };
        return player;
    }

    /// <summary>
    /// Awake runs inside each AddComponent, so Enemy's Awake sees the Animator, Collider and any
    /// agent, but not the script added after it.
    /// </summary>
    static GameObject EnemyPrefab(bool patrols)
    {
        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        enemy.AddComponent<NetworkIdentity>();
        enemy.AddComponent<Animator>();
        if (patrols)
        {
            enemy.AddComponent<NavMeshAgent>();
        }
        enemy.AddComponent<Collider>();
        enemy.AddComponent<Enemy>();
        if (patrols)
        {
            enemy.AddComponent<NewBehaviourScript>();
        }
        else
        {
            enemy.AddComponent<NewBehaviourScript12>();
        }
        return enemy;
    }

    static GameObject AddChild(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent?.transform;
        return child;
    }

    static GameObject AddButton(string name, Action call = null, GameObject parent = null)
    {
        var button = AddChild(name, parent);
        // With a null call, the listener delegate stays empty and a click does nothing.
        button.AddComponent<Button>().onClick.AddListener(call);
        return button;
    }

    static Text AddText(string name, GameObject parent = null) => AddChild(name, parent).AddComponent<Text>();
}
