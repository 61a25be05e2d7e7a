// Stand-in for Unity's UI (UnityEngine.UI) and video (UnityEngine.Video) namespaces: the widgets
// that the game's scripts fill, kept as plain values.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float valor;
        public float maxValue = 1f;
        // Kept within 0 and maxValue, as a bar can show no more.
        public float value { get => valor; set => valor = System.Math.Clamp(value, 0f, maxValue); }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Video
{
    // Only there for `using UnityEngine.Video;`: the intro movie goes through Handheld.
    public class VideoPlayer : Behaviour { }
}
