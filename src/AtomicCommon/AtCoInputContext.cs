/*
 * Input context component, limited to one per GameObject, whose Unity callbacks run well before
 * default-order scripts.
 */
using Atomic.Contexts;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [DisallowMultipleComponent]
    [DefaultExecutionOrder(-10777)]
    public sealed class AtCoInputContext : SingletonSceneContext<AtCoInputContext>, IAtCoInputContext
    {
        [SerializeField]
        private bool isSingleton = true;
    }
}
