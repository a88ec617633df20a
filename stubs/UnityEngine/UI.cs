// Stand-in for Unity's UI components (UnityEngine.UI): the values that the scripts read and set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
    public class Image : Behaviour { }
    public class RawImage : Behaviour
    {
        public Texture texture;
    }
    public class InputField : Behaviour
    {
        public string text = "";
    }
    public class Slider : Behaviour
    {
        public float value;
    }
    public class Scrollbar : Behaviour
    {
        public float value;
    }
}
