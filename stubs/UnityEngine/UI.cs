/*
 * Stand-in for the engine: the UI text and image components.
 */
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}
