// Stand-in for the game engine (UnityEngine): physics. There is no simulation (nothing falls or
// collides, so no collision or trigger messages come), but a raycast tests the box colliders of
// the active objects for real, each box turned and scaled with its object.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }

        /// <summary>The nearest hit within maxDistance along the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            bool hit = false;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (!box.Intersect(ray, out Vector3 point)) continue;
                float distance = Vector3.Distance(ray.origin, point);
                if (distance > maxDistance || (hit && distance >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit(point, distance, box);
                hit = true;
            }
            return hit;
        }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; }

        public Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        internal RaycastHit(Vector3 point, float distance, Collider collider)
        {
            this.point = point;
            this.distance = distance;
            this.collider = collider;
        }

        public Vector3 point { get; }

        public float distance { get; }

        public Collider collider { get; }

        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>Where the ray first enters the box, found in the box's own space (the slab test).</summary>
        internal bool Intersect(Ray ray, out Vector3 point)
        {
            point = Vector3.zero;
            Vector3 origin = transform.InverseTransformPoint(ray.origin);
            Vector3 direction = transform.InverseTransformPoint(ray.origin + ray.direction) - origin;
            Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
            float near = 0f, far = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int axis = 0; axis < 3; axis++)
            {
                if (Mathf.Abs(d[axis]) < 1e-8f)
                {
                    if (o[axis] < lo[axis] || o[axis] > hi[axis]) return false;
                    continue;
                }
                float t1 = (lo[axis] - o[axis]) / d[axis], t2 = (hi[axis] - o[axis]) / d[axis];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
                if (near > far) return false;
            }
            point = transform.TransformPoint(origin + direction * near);
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    /// <summary>A contact that the simulation reports; with no simulation none is made.</summary>
    public class Collision
    {
        public GameObject gameObject { get; }
    }
}
