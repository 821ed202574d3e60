// Stand-in for the game engine (UnityEngine.UI): Selectable, the base of the interactive controls,
// Button, whose onClick calls its listeners when it is clicked, and Scrollbar.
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

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && interactable) onClick.Invoke();
        }
    }

    public class Scrollbar : Selectable
    {
    }
}
