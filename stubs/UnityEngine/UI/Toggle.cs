// Stand-in for the game engine (UnityEngine.UI): Toggle, an on/off control whose onValueChanged calls
// its listeners when isOn changes, and ToggleGroup, which keeps one of its active toggles on.
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        [SerializeField] bool on;
        [SerializeField] ToggleGroup toggleGroup;

        public UnityEvent<bool> onValueChanged { get; set; } = new UnityEvent<bool>();

        /// <summary>Turning a grouped toggle on turns the rest of its group off; the last one on in a
        /// group that doesn't allow switch-off stays on.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                bool grouped = toggleGroup != null && IsActive();
                if (!value && grouped && !toggleGroup.allowSwitchOff && !toggleGroup.Toggles().Any(t => t != this && t.on)) return;
                on = value;
                if (value && grouped) toggleGroup.TurnOthersOff(this);
                onValueChanged.Invoke(on);
            }
        }

        /// <summary>A click switches it over.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && interactable) isOn = !isOn;
        }

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                toggleGroup = value;
                if (on && toggleGroup != null && IsActive()) toggleGroup.TurnOthersOff(this);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool switchOff;

        public bool allowSwitchOff { get { return switchOff; } set { switchOff = value; } }

        /// <summary>The active toggles that name this group.</summary>
        internal Toggle[] Toggles() { return FindObjectsOfType<Toggle>().Where(t => t.group == this && t.IsActive()).ToArray(); }

        internal void TurnOthersOff(Toggle keep)
        {
            foreach (Toggle t in Toggles())
                if (t != keep) t.isOn = false;
        }

        public bool AnyTogglesOn() { return Toggles().Any(t => t.isOn); }

        public void SetAllTogglesOff()
        {
            foreach (Toggle t in Toggles()) t.isOn = false;
        }
    }
}
