// Stand-in for the game engine (UnityEngine.UI): Text, a graphic that shows a string. It keeps the
// values set on it.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] string textValue = string.Empty;
        [SerializeField] int textFontSize = 14;

        public string text { get { return textValue; } set { textValue = value; } }

        public int fontSize { get { return textFontSize; } set { textFontSize = value; } }
    }
}
