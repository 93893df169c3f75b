/*
 * Disables every MeshRenderer on this object and its active children once, in Awake. Renderers on
 * inactive children are skipped.
 */
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoMeshRendererDisableInChildren : MonoBehaviour
    {
        private void Awake()
        {
            var meshRenderers = GetComponentsInChildren<MeshRenderer>();
            foreach (var meshRenderer in meshRenderers)
            {
                meshRenderer.enabled = false;
            }
        }
    }
}
