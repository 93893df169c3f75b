/*
 * Holds one dialogue as an asset created from the editor menu: a speaker name, a sprite and an
 * ordered array of replique string holders, all read-only to code.
 */
using Prototypes.StringHolder;
using UnityEngine;

namespace Runtime.Dialogues
{
    [CreateAssetMenu(fileName = "Dialogue", menuName = "Dialogue Asset")]
    internal sealed class DialogueAsset : ScriptableObject
    {
        [SerializeField] private string _speakerName;
        [SerializeField] private Sprite _speakerSprite;
        [SerializeField] private StringHolderAsset[] _repliques;

        public StringHolderAsset[] Repliques => _repliques;
        public string SpeakerName => _speakerName;
        public Sprite SpeakerSprite => _speakerSprite;
    }
}
