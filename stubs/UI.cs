// Stand-in for the Unity engine's UI parts (UnityEngine.UI Text and Image): they keep what the
// scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.black;
    }

    public sealed class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}
