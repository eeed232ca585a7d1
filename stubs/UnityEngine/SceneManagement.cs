// A plain stand-in for Unity's scene manager: loading a scene removes every object not kept and raises sceneLoaded.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public enum LoadSceneMode
{
    Single
}

public static class SceneManager
{
    static Scene active;

    public static event Action<Scene, LoadSceneMode> sceneLoaded;

    public static Scene GetActiveScene() => active;

    /// <summary>
    /// Immediate here; Unity loads next frame.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        foreach (var g in GameObject.scene.Where(g => !g.kept).ToArray())
        {
            g.Remove();
        }
        active = new Scene { name = sceneName };
        sceneLoaded?.Invoke(active, LoadSceneMode.Single);
    }
}
