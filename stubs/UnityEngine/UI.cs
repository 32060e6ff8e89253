// Stands in for the Unity engine's UI, which can't be had here: only the members that the
// scripts in src/ call.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color32 color;
        public TextAnchor alignment;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color32 color;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventTrigger : Behaviour
    {
    }
}
