using System;
using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Animator speed that makes a move clip keep pace with the move speed, so feet do not slide.
    /// </summary>
    [Serializable]
    public class YuCoAnimatorSpeedMultiplier
    {
        /// <summary>
        /// Ground speed of the clip at animator speed 1 (AtCoDebugStepCounter measures it).
        /// </summary>
        [SerializeField] private float _clipMoveSpeed = 1f;
        private float _inverseClipMoveSpeed;

        public void Init()
        {
            _inverseClipMoveSpeed = 1f / _clipMoveSpeed;
        }

        public float GetAnimatorSpeed(float moveSpeed)
        {
            return moveSpeed * _inverseClipMoveSpeed;
        }
    }
}
