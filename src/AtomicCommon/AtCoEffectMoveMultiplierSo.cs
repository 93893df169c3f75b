/*
 * Asset holding a constant speed multiplier; Create builds a new move-multiplier effect that reads
 * its multiplier from this asset.
 */
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [CreateAssetMenu(fileName = "AtCoEffectMoveMultiplierSo", menuName = "AtCo/Effects/AtCoEffectMoveMultiplierSo")]
    public sealed class AtCoEffectMoveMultiplierSo : AtCoTemporaryEffectSo
    {
        [field: SerializeField] public Const<float> Multiplier { get; private set; }

        public override AtCoEffect Create()
        {
            return new AtCoEffectMoveMultiplier(this);
        }
    }
}
