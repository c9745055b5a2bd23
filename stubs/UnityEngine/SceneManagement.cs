// Stand-in for the Unity engine's UnityEngine.SceneManagement: a load takes effect at the end of the
// frame, when Engine destroys the old scene's objects and makes the new name active.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
