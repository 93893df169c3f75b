/*
 * Drives two image fill bars from reactive values. Awake subscribes handlers so every change to
 * _progressValue or _secondProgressValue updates the matching Image fillAmount. Changes to
 * _secondProgressEnable show or hide the second bar's GameObject. Other code reaches these values
 * through the getters and writes to them.
 */
using Atomic.Elements;
using UnityEngine;
using UnityEngine.UI;

namespace AtomicCommon
{
    public class AtCoProgressBarUi : MonoBehaviour
    {
        [SerializeField] private ReactiveVariable<float> _progressValue = new ReactiveVariable<float>(0f);
        [SerializeField] private ReactiveVariable<float> _secondProgressValue = new ReactiveVariable<float>(0f);
        [SerializeField] private Image _progressBar;
        [SerializeField] private Image _secondProgressBar;
        /// <summary>
        /// Not serialized, so it always starts as true.
        /// </summary>
        private readonly ReactiveVariable<bool> _secondProgressEnable = new ReactiveVariable<bool>(true);

        public IReactiveVariable<float> GetProgressValue()
        {
            return _progressValue;
        }

        public IReactiveVariable<float> GetSecondProgressValue()
        {
            return _secondProgressValue;
        }

        public IReactiveVariable<bool> GetSecondProgressEnable()
        {
            return _secondProgressEnable;
        }

        private void Awake()
        {
            // Values are clamped, so 1.3 fills the bar fully and -0.2 empties it. The Unity bool
            // check skips the update when no image is assigned or the image was destroyed.
            _progressValue.Subscribe((value) =>
            {
                if (_progressBar)
                {
                    _progressBar.fillAmount = Mathf.Clamp(value, 0f, 1f);
                }
            });

            _secondProgressEnable.Subscribe((value) =>
            {
                if (_secondProgressBar)
                {
                    // Toggles the whole GameObject, so any children of the second bar are hidden
                    // with it.
                    _secondProgressBar.gameObject.SetActive(value);
                }
            });

            _secondProgressValue.Subscribe((value) =>
            {
                if (_secondProgressBar)
                {
                    _secondProgressBar.fillAmount = Mathf.Clamp(value, 0f, 1f);
                }
            });
        }
    }
}
