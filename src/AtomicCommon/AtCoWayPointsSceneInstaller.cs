/*
 * Scene component that installs waypoints for its entity through a serialized
 * AtCoWayPointsInstaller and, when isDebugging is on, draws the entity's waypoints as gizmos.
 */
using System;
using Atomic.Contexts;
using Atomic.Entities;
using UnityEngine;
using SolbetorCommon;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoWayPointsSceneInstaller : SceneEntityInstaller
    {
        [SerializeField]
        private AtCoWayPointsInstaller _wayPointsInstaller;

        [SerializeField]
        private bool isDebugging;

        [SerializeField]
        private YuCoWayPointsGizmos _gizmos;

        private IEntity _entity;
        
        public override void Install(IEntity entity)
        {
            // Kept so OnDrawGizmos can reach the entity's waypoints later.
            _entity = entity;
            
            _wayPointsInstaller.Install(entity);
        }

        private void OnDrawGizmos()
        {
            if (!isDebugging) return;
            // Before Install has run there is no entity, so nothing is drawn.
            if (_entity == default) return;
            // Waypoints are added only at entity init, so the gizmos start drawing only after
            // that.
            if (!_entity.HasWayPoints()) return;
            
            _gizmos.OnDrawGizmos(_entity.GetWayPoints());
        }
    }
}
