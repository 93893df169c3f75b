using Atomic.Elements;
using Atomic.Entities;
using Atomic.Extensions;
using UnityEngine;

namespace AtomicCommon
{
    public abstract class AtCoTemporaryEffectSo : AtCoEffectSo
    {
        /// <summary>
        /// A temporary effect asset differs from its base only by this constant duration.
        /// </summary>
        [field: SerializeField] public Const<float> Duration { get; private set; }
    }
}
