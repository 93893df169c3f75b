/*
 * Asset configuring the stun effect: an optional visual prefab with its offset, and the boolean
 * constants appended to the entity's move, rotate and weapon conditions; Create returns a new stun
 * effect that reads this asset.
 */
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [CreateAssetMenu(fileName = "AtCoEffectStunSo", menuName = "AtCo/Effects/AtCoEffectStunSo")]
    public sealed class AtCoEffectStunSo : AtCoTemporaryEffectSo
    {
        [field: SerializeField] public GameObject EffectPrefab { get; private set; }
        [field: SerializeField] public Vector3 EffectOffset { get; private set; }

        [field: SerializeField] public Const<bool> CanMove { get; private set; }
        [field: SerializeField] public Const<bool> CanRotate { get; private set; }
        [field: SerializeField] public Const<bool> CanWeapon { get; private set; }

        public override AtCoEffect Create()
        {
            return new AtCoEffectStun(this);
        }
    }
}
