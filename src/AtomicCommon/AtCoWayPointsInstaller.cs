/*
 * Serializable installer that gives an entity a waypoint index and stopping distance at install
 * time. At init it attaches waypoints taken either from an assigned parent Transform or, when
 * requested, from the entity's current waypoints, using the game context's world container.
 */
using System;
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoWayPointsInstaller : IEntityInstaller
    {
        [SerializeField]
        private Transform wayPoints;
        
        [SerializeField]
        private bool installCurrentWayPoint;

        [SerializeField]
        private ReactiveVariable<int> wayPointIndex;
        
        [SerializeField]
        private ReactiveVariable<float> wayPointStoppingDistance = new ReactiveVariable<float>(0.1f);
        
        public void Install(IEntity entity)
        {
            // These are added right away, so other installers can read them before init.
            entity.AddWayPointIndex(wayPointIndex);
            entity.AddWayPointStoppingDistance(wayPointStoppingDistance);
            
            // Waypoints are added only at init, when the game context singleton can be reached.
            entity.WhenInit(() =>
            {
                // An assigned parent takes priority over installCurrentWayPoint; with neither, no
                // waypoints are added.
                if (wayPoints)
                {
                    entity.AddWayPoints(wayPoints, SingletonSceneContext<AtCoGameContext>.Instance.GetWorldContainer());
                }
                else if (installCurrentWayPoint)
                {
                    entity.AddCurrentWayPoints(SingletonSceneContext<AtCoGameContext>.Instance.GetWorldContainer());
                }
            });
        }
    }
}
