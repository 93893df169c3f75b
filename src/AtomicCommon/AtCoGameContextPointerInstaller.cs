/*
 * Keeps one on-screen arrow for each tracked entity, pointing from the player toward targets
 * outside the camera's view. Entities enter and leave through add and delete actions registered on
 * the context, which create arrows under the shared canvas and destroy them. Each late update, a
 * ray from the player to each target is tested against the camera's four side frustum planes. The
 * nearest crossing fixes the arrow's screen position and rotation, and the arrow shows only when
 * the target lies beyond that crossing. Nothing is drawn until init has found the player's
 * transform.
 */
using System.Collections.Generic;
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoGameContextPointerInstaller : SceneContextInstaller<IAtCoGameContext>
    {
        [SerializeField]
        private AtCoPointerIconDispatcher pointerIconDispatcherPrefab;
        
        /// <summary>
        /// Maps each tracked entity to its arrow instance; keys are unique, so an entity has at
        /// most one arrow.
        /// </summary>
        private readonly Dictionary<IEntity, AtCoPointerIconDispatcher> _dictionary =
            new Dictionary<IEntity, AtCoPointerIconDispatcher>();

        private Transform _playerTransform;
        private Camera _camera;

        private Canvas _pointerCanvas;

        protected override void Install(IAtCoGameContext context)
        {
            // Canvas and camera are read at install time, so both must already be registered in
            // the context when Install runs.
            _pointerCanvas = AtCoGameContextAPI.GetCanvas(context);
            _camera = AtCoCameraContextAPI.GetCamera(AtCoGameContextAPI.GetCameraContext(context));

            context.WhenInit(() =>
            {
                // This is the only place the player transform is assigned; if the character is
                // null or has no transform, it stays unset and CustomLateUpdate draws nothing.
                if (AtCoPlayerContextAPI.GetCharacter(AtCoGameContextAPI.GetPlayerContext(context)).Value != null &&
                    AtCoPlayerContextAPI.GetCharacter(AtCoGameContextAPI.GetPlayerContext(context)).Value
                        .HasTransform())
                {
                    _playerTransform =
                        AtCoPlayerContextAPI.GetCharacter(AtCoGameContextAPI.GetPlayerContext(context)).Value
                            .GetTransform();
                }
                else
                {
                    Debug.LogWarning("Character has no transform");
                }
            });

            // Other code adds or removes arrows by invoking these actions through the context.
            AtCoGameContextAPI.AddPointerAddAction(context, new BaseAction<IEntity>(value => { AddPointerToList(value); }));
            AtCoGameContextAPI.AddPointerDelAction(context, new BaseAction<IEntity>(value => { DelPointerFromList(value); }));

            context.WhenLateUpdate((dt) => { CustomLateUpdate(); });
        }

        private void DestroyAllPointers()
        {
            // Iterates over a copy, because DelPointerFromList removes entries and removing from a
            // dictionary while it is being enumerated throws.
            foreach (var kvp in new Dictionary<IEntity, AtCoPointerIconDispatcher>(_dictionary))
            {
                DelPointerFromList(kvp.Key);
            }
        }

        private void HideAllPointers()
        {
            foreach (var kvp in _dictionary)
            {
                kvp.Value.Hide();
            }
        }

        private void AddPointerToList(IEntity entity)
        {
            // An entity already tracked keeps its one arrow.
            if (_dictionary.ContainsKey(entity)) return;
            var pointerIconDispatcher = Instantiate(pointerIconDispatcherPrefab, _pointerCanvas.transform);
            _dictionary.TryAdd(entity, pointerIconDispatcher);
        }

        private void DelPointerFromList(IEntity entity)
        {
            if (_dictionary.TryGetValue(entity, out AtCoPointerIconDispatcher pointerIconDispatcher))
            {
                // Unity's object test is false for an arrow that was already destroyed; the entry
                // is removed either way.
                if (pointerIconDispatcher)
                {
                    Destroy(pointerIconDispatcher.gameObject);
                }

                _dictionary.Remove(entity);
            }
        }

        private void CustomLateUpdate()
        {
            if (!_playerTransform)
            {
                return;
            }

            // Get the frustum planes of the camera
            var frustumPlanes = GeometryUtility.CalculateFrustumPlanes(_camera);

            foreach (var kvp in _dictionary)
            {
                // A destroyed arrow is skipped, so later entries are still updated.
                if (!kvp.Value)
                {
                    continue;
                }

                var targetEntity = kvp.Key;
                var pointerIconDispatcher = kvp.Value;

                var targetDirection = targetEntity.GetTransform().position - _playerTransform.position;
                var raycast = new Ray(_playerTransform.position, targetDirection);

                // Debug
                Debug.DrawRay(_playerTransform.position, targetDirection);

                float nearestRayDistance = Mathf.Infinity;
                // If no plane is crossed, the index stays 0 (left rotation); the arrow is then
                // hidden by the distance test below.
                int nearestFrustumPlaneIndex = 0;

                for (int planeIndex = 0; planeIndex < 4; planeIndex++) // side planes only: left, right, down, up
                {
                    // A plane counts only if the ray crosses it ahead of the player, and the
                    // smallest such distance wins.
                    if (frustumPlanes[planeIndex].Raycast(raycast, out var rayDistance) && rayDistance < nearestRayDistance)
                    {
                        nearestRayDistance = rayDistance;
                        nearestFrustumPlaneIndex = planeIndex;
                    }
                }

                // Example: the target is 20 units away and the ray crosses the right plane at 8
                // with no nearer plane, so the distance stays 8 and the point lies on the view
                // edge. With no crossing, Infinity clamps to the target's distance and the point
                // lands on the target.
                nearestRayDistance = Mathf.Clamp(nearestRayDistance, 0, targetDirection.magnitude);
                var nearestPointOnPlane = raycast.GetPoint(nearestRayDistance);

                var iconScreenPosition = _camera.WorldToScreenPoint(nearestPointOnPlane);
                var iconScreenRotation = GetIconRotation(nearestFrustumPlaneIndex);

                // With the target 5 units away and the nearest crossing at 8, clamping gives 5 and
                // 5 > 5 is false, so the arrow hides because the target is in view; at 20 units,
                // 20 > 8 shows it.
                if (targetDirection.magnitude > nearestRayDistance)
                {
                    pointerIconDispatcher.Show();
                }
                else
                {
                    pointerIconDispatcher.Hide();
                }

                pointerIconDispatcher.SetIconPosition(iconScreenPosition, iconScreenRotation);
            }
        }

        /// <summary>
        /// Turns the arrow about z according to the screen edge it sits on; any index outside 0 to
        /// 3 falls back to identity.
        /// </summary>
        private Quaternion GetIconRotation(int planeIndex)
        {
            if (planeIndex == 0) // left
            {
                return Quaternion.Euler(0f, 0f, 90f);
            }

            if (planeIndex == 1) // right
            {
                return Quaternion.Euler(0f, 0f, -90f);
            }

            if (planeIndex == 2) // down
            {
                return Quaternion.Euler(0f, 0f, 180f);
            }

            if (planeIndex == 3) // up
            {
                return Quaternion.Euler(0f, 0f, 0f);
            }

            return Quaternion.identity;
        }
    }
}
