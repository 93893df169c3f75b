/*
 * Shows a DialogueAsset in a modal window: OpenDialogue freezes game time, fills the labels and
 * image with the first replique, activates the window and shows the cursor. Each proceed button
 * click advances to the next replique, and after the last one the window closes, restores the
 * saved time scale, hides the cursor and raises _dialogueEnded. The window's active state marks an
 * open dialogue, so a new one can only open once the previous one has closed.
 */
using System;
using YusamCommon;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Runtime.Dialogues
{
    internal sealed class DialogueWindowBehaviour : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _messageLabel;
        [SerializeField] private TextMeshProUGUI _nameLabel;
        [SerializeField] private Image _speakerImage;
        [SerializeField] private DialogueAsset _dialogue;
        [SerializeField] public UnityEvent _dialogueEnded;

        /// <summary>
        /// Index of the replique on screen, reset to 0 on every open.
        /// </summary>
        private byte _repliquePointer;
        /// <summary>
        /// Time scale from before the dialogue opened, restored on close so gameplay resumes at its
        /// earlier speed.
        /// </summary>
        private float _cachedTimeScale;

        public void OnProceedDialogueButtonClicked()
        {
            ProceedToNextReplique();
        }

        /// <summary>
        /// The dialogue needs at least one replique, because element 0 is read before the window is
        /// shown; the time scale is saved before it is set to 0 so that CloseDialogue can restore
        /// it.
        /// </summary>
        public void OpenDialogue(DialogueAsset dialogue)
        {
            if (gameObject.activeSelf)
            {
                throw new InvalidOperationException($"U need to close dialogue window before opening it.");
            }
            _dialogue = dialogue;
            _cachedTimeScale = Time.timeScale;
            Time.timeScale = 0f;
            _repliquePointer = 0;
            _nameLabel.text = _dialogue.SpeakerName;
            _messageLabel.text = _dialogue.Repliques[_repliquePointer].Value;
            _speakerImage.sprite = _dialogue.SpeakerSprite;
            gameObject.SetActive(true);
            YuCoApplicationHelper.ShowCursor();
        }

        private void TestDialogue()
        {
            OpenDialogue(_dialogue);
        }

        private void ProceedToNextReplique()
        {
            // Increment first, then compare: with 3 repliques, clicks move the pointer to 1, 2 and
            // then 3, which equals Length and closes the window instead of indexing past the end.
            _repliquePointer++;
            if (_repliquePointer >= _dialogue.Repliques.Length)
            {
                CloseDialogue();
                return;
            }
            _messageLabel.text = _dialogue.Repliques[_repliquePointer].Value;
        }

        private void CloseDialogue()
        {
            YuCoApplicationHelper.HideCursor();
            gameObject.SetActive(false);
            // The time scale is restored before _dialogueEnded fires, so listeners already run at
            // normal speed.
            Time.timeScale = _cachedTimeScale;
            _dialogueEnded?.Invoke();
        }
    }
}
