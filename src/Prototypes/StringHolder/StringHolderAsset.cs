using UnityEngine;

namespace Prototypes.StringHolder
{
    /// <summary>
    /// Asset holding one string, such as a dialogue line or the version label.
    /// </summary>
    [CreateAssetMenu(fileName = "String", menuName = "String Holder Asset")]
    public sealed class StringHolderAsset : ScriptableObject
    {
        [field: SerializeField]
        public string Value { get; private set; }
    }
}
