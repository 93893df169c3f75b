/*
 * Fires its configured interactHandler event when interacted with, then logs the source object's
 * name.
 */
using UnityEngine;
using UnityEngine.Events;

namespace MiniJam
{
    public class MiniJamInteractible : MonoBehaviour
    {
        public UnityEvent interactHandler;

        public void Interact(Transform source)
        {
            interactHandler?.Invoke();
            Debug.Log($"Interact from {source.name}");
        }
    }
}
