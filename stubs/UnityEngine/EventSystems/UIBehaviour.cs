// Stand-in for the game engine (UnityEngine.EventSystems): UIBehaviour, the base of the UI
// components. A UI component lives on a RectTransform.
namespace UnityEngine.EventSystems
{
    [RequireComponent(typeof(RectTransform))]
    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }

        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
}
