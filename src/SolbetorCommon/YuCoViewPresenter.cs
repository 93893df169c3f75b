using UnityEngine;

namespace SolbetorCommon
{
    /// <summary>
    /// Shows and hides a UI view: the assigned object, or else this one.
    /// </summary>
    public class YuCoViewPresenter : MonoBehaviour
    {
        [SerializeField] private GameObject _view;

        private GameObject View => _view ? _view : gameObject;

        public void ViewShow()
        {
            View.SetActive(true);
        }

        public virtual void ViewHide()
        {
            View.SetActive(false);
        }

        public void ViewToggle()
        {
            if (View.activeSelf)
            {
                ViewHide();
            }
            else
            {
                ViewShow();
            }
        }
    }
}
