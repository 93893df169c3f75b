/*
 * Acts as the camera's scene context, exposed as a singleton of its own type. The execution order
 * of -10888 runs its event functions before those of default-order scripts.
 */
using Atomic.Contexts;
using UnityEngine;

namespace AtomicCommon
{
    [DisallowMultipleComponent]
    [DefaultExecutionOrder(-10888)]
    public class AtCoCameraContext : SingletonSceneContext<AtCoCameraContext>, IAtCoCameraContext
    {
        [SerializeField] private bool isSingleton = true;
    }
}
