using System;

namespace SolbetorCommon
{
    /// <summary>
    /// Forwards the Animator's animation events as a C# event.
    /// </summary>
    public class YuCoAnimatorDelegateDispatcher : YuCoAnimatorDispatcher
    {
        public event Action<string> OnAnimEvent;

        /// <summary>
        /// Target of the clips' animation events (function "AnimEvent", string parameter).
        /// </summary>
        public void AnimEvent(string animEvent)
        {
            OnAnimEvent?.Invoke(animEvent);
        }
    }
}
