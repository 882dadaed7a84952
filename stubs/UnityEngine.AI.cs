// Plain stand-in for Unity's navigation (UnityEngine.AI): an agent walks straight toward its
// destination at its speed each frame; the navmesh answers the point itself.
namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }
    public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

    public struct NavMeshHit
    {
        public Vector3 position;
        public float distance;
        public bool hit;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;
        /// <summary>
        /// Always true with the source point itself, ignoring maxDistance and areaMask; Unity
        /// returns the nearest navmesh point and false when none lies within range.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, hit = true };
            return true;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, radius = 0.5f, height = 2f, baseOffset;
        public bool isStopped, updateRotation = true, updatePosition = true, autoBraking = true;
        public int avoidancePriority = 50;
        public ObstacleAvoidanceType obstacleAvoidanceType;
        public bool hasPath { get; private set; }
        public bool pathPending => false;
        public bool isOnNavMesh => true;
        public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;
        public Vector3 velocity { get; set; }
        public Vector3 destination { get => target; set => SetDestination(value); }
        public Vector3 nextPosition { get => transform.position; set => transform.position = value; }
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, target) : 0f;

        public bool SetDestination(Vector3 position)
        {
            target = position;
            hasPath = true;
            return true;
        }
        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            ResetPath();
            return true;
        }
        public void ResetPath() { hasPath = false; velocity = Vector3.zero; }
        public void Move(Vector3 offset) => transform.position += offset;

        /// <summary>
        /// A straight line at full speed with an instant turn; acceleration, angularSpeed and
        /// avoidance are unused, unlike Unity's agent, which follows a navmesh path.
        /// </summary>
        void Update()
        {
            if (!hasPath || isStopped) { velocity = Vector3.zero; return; }
            var to = target - transform.position;
            float dist = to.magnitude;
            if (dist <= Mathf.Max(stoppingDistance, 0.001f))
            {
                velocity = Vector3.zero;
                if (dist <= 0.001f) hasPath = false;
                return;
            }
            float step = Mathf.Min(speed * Time.deltaTime, dist - stoppingDistance);
            var dir = to / dist;
            velocity = dir * speed;
            if (updatePosition) transform.position += dir * step;
            var flat = new Vector3(dir.x, 0, dir.z);
            if (updateRotation && flat.sqrMagnitude > 0) transform.rotation = Quaternion.LookRotation(flat);
        }
    }

    public class NavMeshObstacle : Behaviour
    {
        public bool carving;
    }
}
