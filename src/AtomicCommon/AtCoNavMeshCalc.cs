/*
 * Wraps the entity's nav-mesh path action for one named requester. A request invokes the action
 * under _requestName. When the calculated-path event fires with the same key, the calculator
 * copies the path points except the first and sets the waypoint index to 0, ready for
 * AtCoNavMeshUseCase to walk. A request that raises no event is marked failed.
 */
using System;
using System.Collections.Generic;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    public class AtCoNavMeshCalc
    {
        readonly IEntity                _entity;
        Vector3[]                       _navMeshPathPoints;
        /// <summary>
        /// -1 means no usable path; 0 and up index _navMeshPathPoints. It is reactive so observers
        /// see each waypoint advance.
        /// </summary>
        readonly ReactiveVariable<int>  _navMeshPathPointIndex;
        readonly string                 _requestName;

        bool _isRequesting;
        bool _isLastRequestFail;

        public AtCoNavMeshCalc(IEntity entity, string requestName)
        {
            _entity                = entity;
            _requestName           = requestName;
            _navMeshPathPoints     = Array.Empty<Vector3>();
            _navMeshPathPointIndex = new ReactiveVariable<int>(-1);
            entity.GetNavMeshCalculatedPathEvent().Subscribe((key, targetPos) =>
            {
                // Only this calculator's own key resets its state; another request's result leaves
                // these points alone.
                if (_requestName != key) return;
                Reset();

                // The first corner is the path's start position, so walking begins at the next
                // one; corners [A, B, C] become [B, C], and a single-corner path leaves no points.
                if (entity.GetNavMeshCalculatedPathPoints().Length > 1)
                {
                    var temp = new List<Vector3>();
                    for (var i = 0; i < entity.GetNavMeshCalculatedPathPoints().Length; i++)
                    {
                        if (i == 0)
                        {
                            continue;
                        }
                        temp.Add(entity.GetNavMeshCalculatedPathPoints()[i]);
                    }
                    _navMeshPathPoints = temp.ToArray();
                }

                if (_navMeshPathPoints.Length != 0) _navMeshPathPointIndex.Value = 0;
                // Only a path with more than one corner moves the index off -1, so a one-corner
                // result also counts as failed.
                _isLastRequestFail = _navMeshPathPointIndex.Value < 0;
            });
        }

        public void Reset()
        {
            _navMeshPathPoints           = Array.Empty<Vector3>();
            _isRequesting                = false;
            _isLastRequestFail           = false;
            _navMeshPathPointIndex.Value = -1;
        }

        public void RequestCalculatedPathToPoint(Vector3 target)
        {
            // A second request is ignored while one is open; on success the event handler's Reset
            // clears this flag while Invoke is still running.
            if (_isRequesting) return;
            _isRequesting = true;
            _entity.GetNavMeshCalculatePathAction().Invoke(_requestName, target);
            // The installer raises no event for a failed path, so a request still open here failed.
            if (_isRequesting)
            {
                _isRequesting = false;
                _isLastRequestFail = true;
            }
        }

        public Vector3[] GetNavMeshPoints() => _navMeshPathPoints;
        public ReactiveVariable<int> GetNavMeshPathPointIndex() => _navMeshPathPointIndex;

        /// <summary>
        /// True after a request that raised no event or returned a single corner; Reset clears it.
        /// </summary>
        public bool IsLastRequestFail() => _isLastRequestFail;
    }
}
