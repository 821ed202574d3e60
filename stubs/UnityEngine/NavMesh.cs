// Stand-in for the game engine (UnityEngine): navigation. A scene's nav mesh is engine art and is
// not written, so the ground is taken as one open plane: every point lies on it, and an agent
// walks straight to its destination at its speed, once a frame. The types stand in namespace
// UnityEngine, where the game's files look for them; some files also name UnityEngine.AI.
namespace UnityEngine
{
    public static class NavMesh
    {
        /// <summary>The nearest point of the nav mesh: on an open plane, the point itself.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit(sourcePosition);
            return true;
        }
    }

    public struct NavMeshHit
    {
        internal NavMeshHit(Vector3 position) { this.position = position; }

        public Vector3 position { get; }
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3? destination;

        public float radius { get; set; } = 0.5f;

        public float speed { get; set; } = 3.5f;

        public float angularSpeed { get; set; } = 120f;

        public float acceleration { get; set; } = 8f;

        public float stoppingDistance { get; set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        /// <summary>One frame of walking: speed times the frame's time, stopping at the destination.</summary>
        internal override void EngineUpdate() { destination = AI.AgentWalk.Step(transform, destination, speed, stoppingDistance); }
    }
}

namespace UnityEngine.AI
{
    internal static class AgentWalk
    {
        /// <summary>Moves toward the destination; the destination is dropped once reached.</summary>
        internal static Vector3? Step(Transform transform, Vector3? destination, float speed, float stoppingDistance)
        {
            if (destination == null) return null;
            Vector3 target = destination.Value;
            Vector3 position = transform.position;
            if (Vector3.Distance(position, target) <= stoppingDistance)
                return null;
            transform.position = Vector3.MoveTowards(position, target, speed * Time.deltaTime);
            return transform.position == target ? (Vector3?)null : target;
        }
    }
}
