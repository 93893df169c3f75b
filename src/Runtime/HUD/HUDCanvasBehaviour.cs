/*
 * Drives the HUD: sets the health bar fill and three item quantity labels, and pops an item icon
 * when its count rises. Each quantity setter compares the new count with the number its label
 * currently shows, so the label text is the only stored previous value. The pop is a coroutine
 * that grows the icon's scale from 1 toward 2 and then snaps it back to 1.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Runtime.HUD
{
    public class HUDCanvasBehaviour : MonoBehaviour
    {
        [SerializeField] private Image _healthBarImage;
        [SerializeField] private TextMeshProUGUI _slingshotQuantityLabel;
        [SerializeField] private TextMeshProUGUI _bombQuantityLabel;
        [SerializeField] private TextMeshProUGUI _catQuantityLabel;
        [SerializeField] private Transform _slingshotTransform;
        [SerializeField] private Transform _bombTransform;
        [SerializeField] private Transform _catTransform;
        /// <summary>
        /// Multiplier on elapsed time in the pop animation; the default of 4 makes one pop last
        /// about a quarter of a second.
        /// </summary>
        [SerializeField] private float _animationSpeed = 4f;

        private void SetHealth03()
        {
            SetHealth(0.3f);
        }
        
        private void SetHealth05()
        {
            SetHealth(0.5f);
        }

        private void SetHealth10()
        {
            SetHealth(1f);
        }
        
        /// <summary>
        /// normalizedValue is a fill fraction, from 0 for empty to 1 for full.
        /// </summary>
        public void SetHealth(float normalizedValue)
        {
            _healthBarImage.fillAmount = normalizedValue;
        }

        public void SetSlingshotQuantity(ushort quantity)
        {
            // Animates only when the label parses and the count grows: label "3" with quantity 5
            // animates, while 5 to 2, or an empty or non-numeric label, only updates the text.
            if (ushort.TryParse(_slingshotQuantityLabel.text, out ushort value) && quantity > value)
            {
                PlaySlingshotAddedAnimation();
            }
            _slingshotQuantityLabel.text = $"{quantity}";
        }

        public void SetBombQuantity(ushort quantity)
        {
            if (ushort.TryParse(_bombQuantityLabel.text, out ushort value) && quantity > value)
            {
                PlayBombAddedAnimation();
            }
            _bombQuantityLabel.text = $"{quantity}";
        }

        public void SetCatQuantity(ushort quantity)
        {
            if (ushort.TryParse(_catQuantityLabel.text, out ushort value) && quantity > value)
            {
                PlayCatAddedAnimation();
            }
            _catQuantityLabel.text = $"{quantity}";
        }

        public void PlaySlingshotAddedAnimation()
        {
            IEnumerator enumerator = GetItemAddedAnimation(_slingshotTransform);
            StartCoroutine(enumerator);
        }

        public void PlayBombAddedAnimation()
        {
            IEnumerator enumerator = GetItemAddedAnimation(_bombTransform);
            StartCoroutine(enumerator);
        }

        public void PlayCatAddedAnimation()
        {
            IEnumerator enumerator = GetItemAddedAnimation(_catTransform);
            StartCoroutine(enumerator);
        }

        private IEnumerator GetItemAddedAnimation(Transform itemTransform)
        {
            float normalizedAnimationTime = 0f;
            do
            {
                // Scale is 1 plus progress, so the icon grows linearly. Progress advances by
                // deltaTime, so the icon stays still while the time scale is 0. At 60 frames per
                // second with speed 4, progress rises about 0.067 per frame and the loop ends
                // after roughly 15 frames.
                itemTransform.localScale = Vector3.one * (1f + normalizedAnimationTime);
                yield return null;
                normalizedAnimationTime += Time.deltaTime * _animationSpeed;
            } 
            while (normalizedAnimationTime < 1f);

            itemTransform.localScale = Vector3.one;
        }
    }
}
