// Stand-in for the game engine (UnityEngine.UI): InputField, an editable string of at most
// characterLimit characters (0: no limit), with the graphic shown while it is empty and an
// onEndEdit event for when editing ends.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [SerializeField] string fieldText = string.Empty;
        [SerializeField] int fieldCharacterLimit;
        [SerializeField] Graphic fieldPlaceholder;

        public UnityEvent<string> onEndEdit { get; set; } = new UnityEvent<string>();

        public string text
        {
            get { return fieldText; }
            set
            {
                string s = value ?? string.Empty;
                fieldText = fieldCharacterLimit > 0 && s.Length > fieldCharacterLimit ? s.Substring(0, fieldCharacterLimit) : s;
            }
        }

        public int characterLimit { get { return fieldCharacterLimit; } }

        public Graphic placeholder { get { return fieldPlaceholder; } }
    }
}
