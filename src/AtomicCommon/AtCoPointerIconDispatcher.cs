using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Off-screen arrow icon under the pointer canvas; its transform takes the screen position and
    /// rotation.
    /// </summary>
    public class AtCoPointerIconDispatcher : MonoBehaviour
    {
        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void SetIconPosition(Vector3 screenPosition, Quaternion rotation)
        {
            transform.position = screenPosition;
            transform.rotation = rotation;
        }
    }
}
