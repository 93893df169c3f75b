/*
 * Scene component, which requires a NavMeshAgent, that installs AtCoNavMeshInstaller. While
 * isDebugging is on, it draws the last calculated path as gizmos: a wire sphere at each corner and
 * lines between consecutive corners.
 */
using Atomic.Entities;
using UnityEngine;
using UnityEngine.AI;

namespace AtomicCommon
{
    using static AtCoEntityAPI;
    [RequireComponent(typeof(NavMeshAgent))]
    public class AtCoNavMeshSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] AtCoNavMeshInstaller _navMeshInstaller = null!;
        [SerializeField]               bool            isDebugging;      

        [SerializeField]   Color                       gizmosColor = Color.red;
        [SerializeField]   float                       gizmosPointRadius = 0.2f;

        public override void Install(IEntity entity)
        {
            _navMeshInstaller.Install(entity);
        }

        void OnDrawGizmos()
        {
            if(!isDebugging) return;
            // The path is null until Install runs, which covers gizmo drawing before play starts.
            if(_navMeshInstaller.GetNavMeshPath() is null)
                return;
            if(_navMeshInstaller.GetNavMeshPath().corners is null)
                return;
            if(_navMeshInstaller.GetNavMeshPath().corners.Length == 0)
                return;

            Gizmos.color = gizmosColor;
            var prevPos = Vector3.zero;
            foreach (var point in _navMeshInstaller.GetNavMeshPath().corners)
            {
                // Vector3.zero marks the absence of a previous point, so no line runs from the
                // origin to the first corner; a corner lying exactly at the origin also gets no
                // line to the next corner.
                if(prevPos != Vector3.zero) Gizmos.DrawLine(prevPos, point);
                prevPos = point;
                Gizmos.DrawWireSphere(point, gizmosPointRadius);
            }

        }

    }
}
