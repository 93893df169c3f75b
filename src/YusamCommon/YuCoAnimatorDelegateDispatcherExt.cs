using System;
using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Also forwards bone events: the clip names a bone under this object, and listeners get its
    /// Transform.
    /// </summary>
    public class YuCoAnimatorDelegateDispatcherExt : YuCoAnimatorDelegateDispatcher
    {
        public event Action<string, Transform> OnAnimBoneEvent;

        /// <summary>
        /// Target of the clips' bone events (function "AnimBoneEvent", the bone name as string
        /// parameter); an unknown name gives this object's Transform.
        /// </summary>
        public void AnimBoneEvent(string boneName)
        {
            var bone = transform;
            foreach (var child in GetComponentsInChildren<Transform>())
            {
                if (child.name == boneName)
                {
                    bone = child;
                    break;
                }
            }

            OnAnimBoneEvent?.Invoke(boneName, bone);
        }
    }
}
