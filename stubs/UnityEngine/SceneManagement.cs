// Stand-in for the engine's scene manager (UnityEngine.SceneManagement). It is not the engine: a load
// makes the scene active and, at the end of the frame, destroys every object not kept by
// DontDestroyOnLoad; the host builds the new scene's objects.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string ActiveScene = "";

        public static void LoadScene(string sceneName)
        {
            ActiveScene = sceneName;
            Engine.SceneToLoad = sceneName;
            System.Console.WriteLine("scene: load " + sceneName);
        }

        public static Scene GetActiveScene() => new Scene { name = ActiveScene };
    }
}
