// The stand-in for the engine's UI, 2D light and scene modules that the scripts use.
using System;

namespace UnityEngine.UI
{
    public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Component { public float intensity = 1; public Color color = Color.white; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] scenes;
        public static void LoadScene(int index)
        {
            Engine.objects.RemoveAll(g => !Engine.kept.Contains(g));
            scenes[index]();
        }
    }
}
