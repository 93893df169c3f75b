/*
 * Wraps a child node with a guard that is checked at the top of every Run. While abortWhen is
 * false, the child runs and its result passes through unchanged. Once abortWhen is true, the child
 * is not run: Abort stops it and Run returns Failure.
 */
using System;

namespace YusamCommon
{
    /// <summary>
    /// Runs its child until abortWhen holds; then aborts the child, calls onAbort and fails.
    /// </summary>
    public class YuCoBehaviourTreeNodeAborter : IYuCoBehaviourTreeNode
    {
        private readonly IYuCoBehaviourTreeNode _node;
        private readonly Func<bool> _abortWhen;
        private readonly Action _onAbort;

        public YuCoBehaviourTreeNodeAborter(IYuCoBehaviourTreeNode node, Func<bool> abortWhen, Action onAbort)
        {
            _node = node;
            _abortWhen = abortWhen;
            _onAbort = onAbort;
        }

        public YuCoBehaviourTreeResultEnum Run(float deltaTime)
        {
            if (!_abortWhen())
            {
                return _node.Run(deltaTime);
            }

            Abort();
            return YuCoBehaviourTreeResultEnum.Failure;
        }

        public void Abort()
        {
            _node.Abort();
            // _onAbort may be null. It also runs when a parent calls Abort directly.
            _onAbort?.Invoke();
        }
    }
}
