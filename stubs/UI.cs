// Stand-in for the game engine's UI and scene modules (UnityEngine.UI, UnityEngine.SceneManagement):
// the widgets keep the values the scripts set; a scene load is done by UnityEngine.Host at the end
// of the frame.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}
