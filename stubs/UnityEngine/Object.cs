// A plain stand-in for the Unity engine's objects, behaviours and frame loop, so that the game's scripts run here.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    public static void Destroy(GameObject obj, float t = 0) => Frames.After(t, obj.Remove);

    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var clone = original.build();
        clone.transform.position = position;
        clone.transform.eulerAngles = rotation.eulerAngles;
        return clone;
    }

    public static T[] FindObjectsOfType<T>() => GameObject.Active.SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    internal Func<GameObject> build;
    internal bool kept;
    bool activeSelf = true;
    public string tag = "Untagged";
    public int layer;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        scene.Add(this);
    }

    public GameObject(Func<GameObject> build) => this.build = build;

    internal static GameObject[] Active => scene.Where(g => g.activeInHierarchy).ToArray();
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>
    /// SetActive only sets the flag here, unlike Unity, which also calls OnEnable or OnDisable on
    /// the object's behaviours.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        Frames.Call(component, "Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public static GameObject Find(string name) => Active.FirstOrDefault(g => g.name == name);

    public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

    /// <summary>
    /// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(g => g.tag == tag).ToArray();

    internal void Remove()
    {
        if (!scene.Remove(this))
        {
            return;
        }
        foreach (var behaviour in components.OfType<Behaviour>())
        {
            Frames.Call(behaviour, "OnDisable");
        }
        activeSelf = false;
        transform.children.ForEach(c => c.gameObject.Remove());
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    /// <summary>
    /// enabled is a plain field here, so changing it calls no OnEnable or OnDisable, unlike Unity's
    /// property.
    /// </summary>
    public bool enabled = true;
    internal bool started;
}

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        if (gameObject.activeInHierarchy && routine.MoveNext())
        {
            Frames.After((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
        }
        return new Coroutine();
    }
}

public class Coroutine
{
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Transform : Component
{
    Transform parentTransform;
    Vector3 localPosition;
    public Vector3 localEulerAngles;
    internal List<Transform> children = new();

    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public Vector3 position { get => (parent?.position ?? default) + localPosition; set => localPosition = value - (parent?.position ?? default); }
    /// <summary>
    /// World angles are the parent's plus the local ones, and position ignores the parent's
    /// rotation, unlike Unity, which composes rotations.
    /// </summary>
    public Vector3 eulerAngles { get => (parent?.eulerAngles ?? default) + localEulerAngles; set => localEulerAngles = value - (parent?.eulerAngles ?? default); }

    public Vector3 forward
    {
        get
        {
            var radians = eulerAngles * (MathF.PI / 180);
            return new Vector3(MathF.Sin(radians.y) * MathF.Cos(radians.x), -MathF.Sin(radians.x), MathF.Cos(radians.y) * MathF.Cos(radians.x));
        }
    }

    public Transform GetChild(int index) => children[index];
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
    public static float fixedDeltaTime = 0.02f;
}

public static class Frames
{
    static List<(float due, Action act)> waiting = new();

    internal static void After(float t, Action act) => waiting.Add((Time.time + t, act));

    internal static void Call(object target, string method) => target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

    public static void Run(float seconds)
    {
        for (int frame = 0; frame < MathF.Round(seconds / Time.fixedDeltaTime); frame++)
        {
            Time.deltaTime = Time.fixedDeltaTime;
            Time.time += Time.deltaTime;
            var behaviours = Object.FindObjectsOfType<Behaviour>();
            // Each frame calls Update before FixedUpdate and never calls LateUpdate, unlike Unity,
            // which runs fixed steps before Update.
            foreach (var method in new[] { "Start", "Update", "FixedUpdate" })
            {
                foreach (var b in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy && b.started != (method == "Start")))
                {
                    b.started = true;
                    Call(b, method);
                }
            }
            foreach (var due in waiting.Where(w => w.due <= Time.time).ToArray())
            {
                waiting.Remove(due);
                due.act();
            }
        }
    }
}
