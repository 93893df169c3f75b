/*
 * Builds a waypoint loop for an entity and steers entities along waypoints or toward a point. The
 * add methods replace any existing waypoints with a new set whose first point is a fresh object at
 * the entity's pose. They group all points under a new object placed at their center and store the
 * array on the entity. The movement methods read the waypoints and index from the entity on each
 * call, advance the index when a point is reached, and pass the direction to the entity's move and
 * rotate requests.
 */
using System;
using System.Collections.Generic;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using Object = UnityEngine.Object;
using YusamCommon;
using Random = UnityEngine.Random;

namespace AtomicCommon {
	public static class AtCoWayPointsUseCase
	{
		public static void AddWayPoints(this IEntity entity, Transform wayPoints, Transform parent) {
			var points = new List<Transform>();
			
			if (AtCoEntityAPI.HasWayPoints(entity)) {
				AtCoEntityAPI.DelWayPoints(entity);
			}
			
			// GetComponentsInChildren returns wayPoints itself plus every active descendant at any
			// depth, so the root is dropped below while nested children still become points.
			var temp = wayPoints.GetComponentsInChildren<Transform>();

			var centerPoint = new GameObject();
			centerPoint.transform.SetParent(parent);
			centerPoint.name = $"<WayPoints> - ({entity.Name} - {wayPoints.name})";
			
			// Point (0) is made at the entity's position and rotation so the loop starts where the
			// entity stands.
			var current = new GameObject();
			current.transform.SetPositionAndRotation(AtCoEntityAPI.GetTransform(entity).position, AtCoEntityAPI.GetTransform(entity).rotation);
			current.name = $"Point (0)";
			points.Insert(0, current.transform);
			
			foreach (var point in temp) {
				if (point != wayPoints) {
					points.Add(point);
				}
			}

			// The group is placed at the center before the points are parented under it; SetParent
			// keeps world positions by default, so the points stay where they were.
			var center = YuCoVectorHelper.FindCenterOfPoints(points.ToArray());
			centerPoint.transform.position = center;

			foreach (var point in points) {
				point.SetParent(centerPoint.transform);
			}
			
			AtCoEntityAPI.AddWayPoints(entity, points.ToArray());
		}

		/// <summary>
		/// Same setup with only the entity's current pose, so the list holds one point and the
		/// index stays at 0 after wrapping.
		/// </summary>
		public static void AddCurrentWayPoints(this IEntity entity, Transform parent) {
			var points = new List<Transform>();
			
			if (AtCoEntityAPI.HasWayPoints(entity)) {
				AtCoEntityAPI.DelWayPoints(entity);
			}

			var centerPoint = new GameObject();
			centerPoint.transform.SetParent(parent);
			centerPoint.name = $"<WayPoints> - ({entity.Name} - Current Point)";
			
			var current = new GameObject();
			current.transform.SetPositionAndRotation(AtCoEntityAPI.GetTransform(entity).position, AtCoEntityAPI.GetTransform(entity).rotation);
			current.name = $"Point (0)";
			points.Insert(0, current.transform);
			
			var center = YuCoVectorHelper.FindCenterOfPoints(points.ToArray());
			centerPoint.transform.position = center;

			foreach (var point in points) {
				point.SetParent(centerPoint.transform);
			}
			
			AtCoEntityAPI.AddWayPoints(entity, points.ToArray());
		}

		/// <summary>
		/// Direction comes from the stored waypoints and index and is already normalized, so resetY
		/// can leave a vector shorter than 1 on sloped paths.
		/// </summary>
		public static void MoveThroughWayPointsByEntity(IEntity entity, bool resetY)
		{
			var direction = MoveThroughTransformWayPointsReturnDirection(AtCoEntityAPI.GetTransform(entity), AtCoEntityAPI.GetWayPoints(entity), AtCoEntityAPI.GetWayPointIndex(entity), AtCoEntityAPI.GetWayPointStoppingDistance(entity).Value);
			if (resetY) direction.y = 0;
			AtCoEntityAPI.GetMoveRequest(entity).Invoke(direction);
			AtCoEntityAPI.GetRotateRequest(entity).Invoke(direction);
		}

		public static Vector3 MoveThroughTransformWayPointsReturnDirection(Transform transform, Transform[] wayPoints, IReactiveVariable<int> wayPointIndex,
			float wayPointStoppingDistance = .1f)
		{
			var i = wayPointIndex.Value;
			var distance = wayPoints[i].position - transform.position;
			// Within the stopping distance the index wraps to the next point: with 3 points, index
			// 2 becomes (2+1)%3=0.
			if (distance.sqrMagnitude <= wayPointStoppingDistance * wayPointStoppingDistance) {
				i = (i + 1) % wayPoints.Length;
				wayPointIndex.Value = i;
			}
			
			// The direction still points at the point just reached, so the switch to the next
			// point shows only on the following call.
			return distance.normalized;
		}
		
		/// <summary>
		/// Same stepping over plain positions instead of transforms.
		/// </summary>
		public static Vector3 MoveThroughVectorWayPointsReturnDirection(Vector3 position, Vector3[] wayPoints, IReactiveVariable<int> wayPointIndex,
			float wayPointStoppingDistance = .1f)
		{
			var i = wayPointIndex.Value;
			var distance = wayPoints[i] - position;
			if (distance.sqrMagnitude <= wayPointStoppingDistance * wayPointStoppingDistance) {
				i = (i + 1) % wayPoints.Length;
				wayPointIndex.Value = i;
			}
			
			return distance.normalized;
		}

		public static void MoveToPointByEntity(IEntity entity, Transform target, float stoppingDistance, bool resetY)
		{
			var direction = MoveToPointReturnDirection(AtCoEntityAPI.GetTransform(entity).position, target.position);
			// The stopping check uses the full 3D offset before resetY; normalizing afterward
			// gives a unit horizontal direction.
			if (direction.sqrMagnitude <= stoppingDistance * stoppingDistance) return;
			if (resetY) direction.y = 0f;
			
			AtCoEntityAPI.GetMoveRequest(entity).Invoke(direction.normalized);
			AtCoEntityAPI.GetRotateRequest(entity).Invoke(direction.normalized);
		}
		
		public static Vector3 MoveToPointReturnDirection(Transform startTransform, Transform endTransform)
		{
			return MoveToPointReturnDirection(startTransform.position, endTransform.position);
		}
		
		/// <summary>
		/// Returns the raw offset from start to end; the callers in this class normalize it
		/// themselves.
		/// </summary>
		public static Vector3 MoveToPointReturnDirection(Vector3 startPos, Vector3 endPos)
		{
			return endPos - startPos;
		}
	}
}
