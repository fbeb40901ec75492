// Stand-in for the engine's UI components (UnityEngine.UI): an image and a text, holding what the
// scripts set on them so that the console host can print it. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
        public Color color = new Color(1, 1, 1, 1);
    }
}
