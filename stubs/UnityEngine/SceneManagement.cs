// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): LoadScene takes effect at the end of
// the frame, destroys the scene's objects except DontDestroyOnLoad ones, then raises sceneLoaded,
// through which the host builds the new scene.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string active = "";

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { EngineHost.pendingScene = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        internal static void Loaded(string sceneName)
        {
            active = sceneName;
            sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = "";
            sceneLoaded = null;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
