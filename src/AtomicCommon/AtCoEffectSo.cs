/*
 * Editable effect asset that holds display data and makes a runtime effect through Create.
 */
using UnityEngine;

namespace AtomicCommon
{
    public abstract class AtCoEffectSo : ScriptableObject
    {
        [field: SerializeField] public string Name { get; private set; }
        [field: SerializeField] public string Description { get; private set; }
        [field: SerializeField] public Sprite Icon { get; private set; }
        
        public abstract AtCoEffect Create();
    }
}
