// Stand-in for the game engine's UI components (UnityEngine.UI), not the engine itself: plain
// values that the scripts set and the host shows.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A load takes effect at the next frame, when the host's builder for that name makes the scene.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The sign-in service's player; the scripts only name this namespace.</summary>
    public interface ILocalUser { }
}
