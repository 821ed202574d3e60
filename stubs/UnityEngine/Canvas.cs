// Stand-in for the game engine (UnityEngine): the UI-side engine types. Canvas and CanvasRenderer
// keep their settings (nothing is drawn); RectTransformUtility maps between screen points and
// rects through a camera.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        [SerializeField] int canvasSortingOrder;
        [SerializeField] float canvasScaleFactor = 1f;

        /// <summary>The camera that shows the canvas; none for a canvas laid over the screen.</summary>
        public Camera worldCamera { get; set; }

        public int sortingOrder { get { return canvasSortingOrder; } set { canvasSortingOrder = value; } }

        /// <summary>How many screen pixels a unit of the canvas covers.</summary>
        public float scaleFactor { get { return canvasScaleFactor; } set { canvasScaleFactor = value; } }
    }

    public sealed class CanvasRenderer : Component
    {
        [SerializeField] bool rendererCull;

        public bool cull { get { return rendererCull; } set { rendererCull = value; } }
    }

    public static class RectTransformUtility
    {
        /// <summary>Without a camera the canvas lies on the screen: world x, y are screen pixels.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }

        /// <summary>Where the camera's ray through the screen point meets the rect's plane.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Ray ray = cam == null ? new Ray(screenPoint, Vector3.forward) : cam.ScreenPointToRay(screenPoint);
            Vector3 normal = rect.forward;
            float along = Vector3.Dot(ray.direction, normal);
            if (Mathf.Abs(along) < 1e-6f) return false;
            worldPoint = ray.origin + ray.direction * (Vector3.Dot(rect.position - ray.origin, normal) / along);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 worldPoint;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint)) return false;
            localPoint = rect.InverseTransformPoint(worldPoint);
            return true;
        }
    }
}
