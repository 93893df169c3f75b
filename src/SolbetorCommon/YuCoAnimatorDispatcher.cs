using UnityEngine;

namespace SolbetorCommon
{
    /// <summary>
    /// Sits on the Animator's object and gives access to that Animator.
    /// </summary>
    public class YuCoAnimatorDispatcher : MonoBehaviour
    {
        [SerializeField] private Animator _animator;

        /// <summary>
        /// The assigned Animator, or else the one on this object.
        /// </summary>
        public Animator GetAnimator()
        {
            if (!_animator)
            {
                _animator = GetComponent<Animator>();
            }

            return _animator;
        }
    }
}
