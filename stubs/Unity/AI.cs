// Stand-in of Unity's navigation (not the engine): paths are straight lines from start to end.
using UnityEngine;

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus
    {
        PathComplete,
        PathPartial,
        PathInvalid
    }

    public sealed class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];

        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>The straight path, complete: corners start and the end on the walkable surface under the target
        /// (at the source's height).</summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.corners = new[] { sourcePosition, new Vector3(targetPosition.x, sourcePosition.y, targetPosition.z) };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
    }

    /// <summary>Does nothing: the game moves characters itself (it only enables and disables the agent).</summary>
    public sealed class NavMeshAgent : Behaviour
    {
    }
}
