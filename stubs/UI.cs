// Stand-in for the Unity engine: its scene manager, its UI and TextMeshPro, only the members called.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    /// <summary>
    /// A load is carried out at the end of the frame; the old scene's objects and coroutines go.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Engine.pendingScene = Array.FindIndex(Engine.scenes, s => s.name == sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.scenes[Engine.activeScene].name, buildIndex = Engine.activeScene };
        }
    }
}

namespace UnityEngine.UI
{
    public class RawImage : Component
    {
        public Color32 color = new Color32(255, 255, 255, 255);
        public Texture texture;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
