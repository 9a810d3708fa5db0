// A plain stand-in for Unity's UI components: each holds the value that the scripts set and read.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class InputField : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
