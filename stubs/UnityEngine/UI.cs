// Stand-in for the engine's UI components (UnityEngine.UI): buttons, images and texts, which only
// hold their state here. It is not the engine.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour { }
}
