// Stand-in for the game engine (UnityEngine): RectTransform, the rectangle of a UI object within
// its parent's rectangle, from anchors, pivot, anchored position and size delta.

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
        Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
        Vector2 pivotValue = new Vector2(0.5f, 0.5f);
        Vector2 sizeDeltaValue = new Vector2(100f, 100f);

        internal override void CopyPlacementFrom(Transform other, bool takeLinks = true)
        {
            base.CopyPlacementFrom(other, takeLinks);
            if (other is RectTransform rect)
            {
                anchorMinValue = rect.anchorMinValue;
                anchorMaxValue = rect.anchorMaxValue;
                pivotValue = rect.pivotValue;
                sizeDeltaValue = rect.sizeDeltaValue;
            }
        }

        Rect ParentRect { get { return parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f); } }

        /// <summary>The point in the parent's space that anchoredPosition is measured from.</summary>
        Vector2 AnchorReference
        {
            get
            {
                Rect p = ParentRect;
                return new Vector2(
                    p.x + p.width * Mathf.LerpUnclamped(anchorMinValue.x, anchorMaxValue.x, pivotValue.x),
                    p.y + p.height * Mathf.LerpUnclamped(anchorMinValue.y, anchorMaxValue.y, pivotValue.y));
            }
        }

        public Vector2 anchoredPosition
        {
            get { return (Vector2)localPosition - AnchorReference; }
            set
            {
                Vector2 p = value + AnchorReference;
                localPosition = new Vector3(p.x, p.y, localPosition.z);
            }
        }

        public Vector2 anchorMin { get { return anchorMinValue; } set { anchorMinValue = value; } }

        public Vector2 anchorMax { get { return anchorMaxValue; } set { anchorMaxValue = value; } }

        public Vector2 pivot { get { return pivotValue; } set { pivotValue = value; } }

        public Vector2 sizeDelta { get { return sizeDeltaValue; } set { sizeDeltaValue = value; } }

        /// <summary>The rectangle in local space: its size grows with the parent's between the anchors.</summary>
        public Rect rect
        {
            get
            {
                Rect p = ParentRect;
                float width = sizeDeltaValue.x + p.width * (anchorMaxValue.x - anchorMinValue.x);
                float height = sizeDeltaValue.y + p.height * (anchorMaxValue.y - anchorMinValue.y);
                return new Rect(-pivotValue.x * width, -pivotValue.y * height, width, height);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDeltaValue, pivotValue); }
            set
            {
                Vector2 offset = value - offsetMin;
                sizeDeltaValue -= offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - pivotValue);
            }
        }

        /// <summary>
        /// Pins the rectangle to one edge of the parent on that edge's axis: both anchors at the
        /// edge, the given size, and its near side inset from the edge.
        /// </summary>
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = edge == Edge.Left || edge == Edge.Right ? 0 : 1;
            bool far = edge == Edge.Right || edge == Edge.Top;
            float anchor = far ? 1f : 0f;
            if (axis == 0) anchorMinValue.x = anchorMaxValue.x = anchor;
            else anchorMinValue.y = anchorMaxValue.y = anchor;
            if (axis == 0) sizeDeltaValue.x = size;
            else sizeDeltaValue.y = size;
            float pivotOnAxis = axis == 0 ? pivotValue.x : pivotValue.y;
            float offset = far ? -inset - size * (1f - pivotOnAxis) : inset + size * pivotOnAxis;
            Vector2 position = anchoredPosition;
            if (axis == 0) position.x = offset;
            else position.y = offset;
            anchoredPosition = position;
        }

        /// <summary>The four corners in world space: bottom-left, top-left, top-right, bottom-right.</summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
        }

        public enum Edge
        {
            Left = 0,
            Right = 1,
            Top = 2,
        }
    }
}
