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

// These namespaces only have to exist for the scripts' using lines; a namespace exists only with a
// type in it.
namespace UnityEngine.EventSystems { public class EventSystem { } }
namespace UnityEngine.Events { public class UnityEvent { } }
namespace UnityEngine.SceneManagement { public class SceneManager { } }
