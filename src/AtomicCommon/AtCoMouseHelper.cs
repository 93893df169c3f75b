/*
 * Finds the world point under the mouse by casting a ray from the camera. Both overloads cast to
 * at most the given distance; one also filters by a layer mask.
 */
using UnityEngine;

namespace AtomicCommon
{
    public static class AtCoMouseHelper
    {
        public static Vector3 GetMouseLookPositionByRay(Vector3 lookPosition, Vector3 inputMousePosition, Camera camera, float distance, int layerMask)
        {
            if (Physics.Raycast(camera.ScreenPointToRay(inputMousePosition), out RaycastHit hit, distance, layerMask))
            {
                // On a miss the caller's lookPosition comes back unchanged, so the previous look
                // target stays in effect.
                lookPosition = hit.point;
            }

            return lookPosition;
        }
        public static Vector3 GetMouseLookPositionByRay(Vector3 lookPosition, Vector3 inputMousePosition, Camera camera, float distance)
        {
            if (Physics.Raycast(camera.ScreenPointToRay(inputMousePosition), out RaycastHit hit, distance))
            {
                lookPosition = hit.point;
            }

            return lookPosition;
        }
    }
}
