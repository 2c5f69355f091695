// Stand-in for the Unity engine: the UI components and the scene manager the game's scripts call.
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Transform rectTransform => transform;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>A load asked for during a frame happens at its end; sceneLoaded is the host's builder.</summary>
    public static class SceneManager
    {
        public static Action<Scene> sceneLoaded;
        internal static Scene? pending;
        internal static Scene active;

        public static void LoadScene(string sceneName) => pending = new Scene { name = sceneName, buildIndex = Array.IndexOf(Engine.scenes, sceneName) };
        public static void LoadScene(int sceneBuildIndex) => pending = new Scene { name = Engine.scenes[sceneBuildIndex], buildIndex = sceneBuildIndex };
        public static Scene GetActiveScene() => active;
    }
}
