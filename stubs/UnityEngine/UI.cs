// A stand-in for the Unity engine's UI components.
namespace UnityEngine.UI {
    public class Button : MonoBehaviour {
        public bool interactable { get; set; } = true;
    }

    public class Text : MonoBehaviour {
    }

    public class Image : MonoBehaviour {
        public Color32 color { get; set; } = new Color32(255, 255, 255, 255);
    }
}
