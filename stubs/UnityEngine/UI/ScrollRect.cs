// Stand-in for the game engine (UnityEngine.UI): ScrollRect, a view onto a content rect that a drag
// moves. Its normalized positions (0 to 1 along each axis) follow where the content lies in the
// view when the content is larger than the view, and otherwise hold the value last set.
// onValueChanged calls its listeners with the normalized position whenever the content moves.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [SerializeField] RectTransform scrollContent;
        [SerializeField] Scrollbar scrollVerticalScrollbar;
        Vector2 heldPosition;
        bool dragging;

        public RectTransform content { get { return scrollContent; } set { scrollContent = value; } }

        public Scrollbar verticalScrollbar { get { return scrollVerticalScrollbar; } }

        /// <summary>The content moves only while dragged, so it has no speed of its own.</summary>
        public Vector2 velocity { get; }

        public UnityEvent<Vector2> onValueChanged { get; set; } = new UnityEvent<Vector2>();

        public float horizontalNormalizedPosition
        {
            get { return Normalized.x; }
            set { SetNormalized(new Vector2(value, Normalized.y)); }
        }

        public float verticalNormalizedPosition
        {
            get { return Normalized.y; }
            set { SetNormalized(new Vector2(Normalized.x, value)); }
        }

        Vector2 Normalized
        {
            get
            {
                Vector2 hidden, offset;
                if (!Overflow(out hidden, out offset)) return heldPosition;
                return new Vector2(hidden.x > 0f ? offset.x / hidden.x : heldPosition.x, hidden.y > 0f ? offset.y / hidden.y : heldPosition.y);
            }
        }

        /// <summary>How much of the content lies outside the view along each axis, and how far the
        /// view's lower-left edge is past the content's, both in this rect's space.</summary>
        bool Overflow(out Vector2 hidden, out Vector2 offset)
        {
            hidden = offset = Vector2.zero;
            var view = transform as RectTransform;
            if (scrollContent == null || (object)view == null) return false;
            var corners = new Vector3[4];
            scrollContent.GetWorldCorners(corners);
            Vector2 min = view.InverseTransformPoint(corners[0]), max = min;
            for (int i = 1; i < 4; i++)
            {
                Vector2 p = view.InverseTransformPoint(corners[i]);
                min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
                max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
            }
            Rect r = view.rect;
            hidden = new Vector2(max.x - min.x - r.width, max.y - min.y - r.height);
            offset = new Vector2(r.xMin - min.x, r.yMin - min.y);
            return hidden.x > 0f || hidden.y > 0f;
        }

        void SetNormalized(Vector2 position)
        {
            Vector2 old = Normalized;
            heldPosition = position;
            Vector2 hidden, offset;
            if (Overflow(out hidden, out offset))
            {
                Vector2 move = new Vector2(hidden.x > 0f ? offset.x - position.x * hidden.x : 0f, hidden.y > 0f ? offset.y - position.y * hidden.y : 0f);
                scrollContent.position += transform.TransformVector(move);
            }
            if (Normalized != old) onValueChanged.Invoke(Normalized);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            dragging = IsActive();
        }

        /// <summary>Moves the content with the pointer, taking a screen pixel as a unit of this rect.</summary>
        public void OnDrag(PointerEventData eventData)
        {
            if (!dragging || !IsActive() || scrollContent == null) return;
            scrollContent.position += transform.TransformVector(eventData.delta);
            onValueChanged.Invoke(Normalized);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            dragging = false;
        }
    }
}
