// A plain stand-in for the Unity engine's maths, input, physics, components and settings that the game's scripts use.
namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(Dot(a - b, a - b));

    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    static System.Random random = new();

    public static float Range(float min, float max) => min + (max - min) * random.Next((1 << 24) + 1) / (1 << 24);

    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
}

public static class PlayerPrefs
{
    static Dictionary<string, int> values = new();

    public static int GetInt(string key) => values.GetValueOrDefault(key);

    public static void SetInt(string key, int value) => values[key] = value;
}

public struct Touch
{
    public Vector2 position, deltaPosition;
    public int fingerId;
}

public static class Input
{
    public static List<Touch> touches = new();
    public static int touchCount => touches.Count;

    public static Touch GetTouch(int index) => touches[index];
}

public static class Screen
{
    /// <summary>
    /// The width is fixed at 1280 here, unlike Unity, which reports the real screen width.
    /// </summary>
    public static int width => 1280;
}

public struct LayerMask
{
    public static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, null };
    public int value;

    public static implicit operator int(LayerMask mask) => mask.value;

    public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
}

public class Camera : Behaviour
{
    public float fieldOfView = 60;
}

public class AudioListener : Behaviour
{
}

public class AudioSource : Behaviour
{
    public bool isPlaying { get; private set; }

    /// <summary>
    /// isPlaying never turns false again, unlike Unity, where it ends when the clip stops.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class Animator : Behaviour
{
    Dictionary<string, bool> values = new();

    public void SetBool(string name, bool value) => values[name] = value;

    public bool GetBool(string name) => values.GetValueOrDefault(name);
}

public class Rigidbody : Component
{
}

public class Collider : Component
{
    public float radius = 1;
}

public struct RaycastHit
{
    public Collider collider;
    public float distance;
}

public static class Physics
{
    /// <summary>
    /// Every collider is treated as a sphere of radius around its object here, unlike Unity, which
    /// tests the collider's real shape.
    /// </summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = default;
        foreach (var c in Object.FindObjectsOfType<Collider>().Where(c => (layerMask >> c.gameObject.layer & 1) == 1))
        {
            var toCentre = c.transform.position - origin;
            float along = Vector3.Dot(toCentre, direction);
            // NaN, and so no hit, where the ray passes the sphere by
            float distance = along - MathF.Sqrt(c.radius * c.radius - Vector3.Dot(toCentre, toCentre) + along * along);
            if (distance >= 0 && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
            {
                hitInfo = new RaycastHit { collider = c, distance = distance };
            }
        }
        return hitInfo.collider != null;
    }
}

public static class Network
{
    public static object[] connections = Array.Empty<object>();
}

public class SerializeField : Attribute
{
}

public class RequireComponent : Attribute
{
    public RequireComponent(Type type)
    {
    }
}
