// Stand-in for the game engine (UnityEngine.UI): Selectable, the base of the interactive controls,
// Button, whose onClick calls its listeners, and Scrollbar.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField] bool isInteractable = true;
        [SerializeField] SpriteState selectableSpriteState;

        public bool interactable { get { return isInteractable; } set { isInteractable = value; } }

        /// <summary>The sprites shown in the control's states.</summary>
        public SpriteState spriteState { get { return selectableSpriteState; } }
    }

    public struct SpriteState
    {
        public Sprite disabledSprite { get; }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();
    }

    public class Scrollbar : Selectable
    {
    }
}
