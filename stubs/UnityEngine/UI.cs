// Stand-in for Unity's UI (UnityEngine.UI): components that only hold the values set on them.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; }

        public void SetNativeSize()
        {
        }
    }
}
