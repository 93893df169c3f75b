/*
 * Leaf node that evaluates the condition on every Run, ignores deltaTime and never returns
 * Running, so Abort has nothing to stop.
 */
using System;

namespace YusamCommon
{
    /// <summary>
    /// Success when the condition holds, Failure otherwise.
    /// </summary>
    public class YuCoBehaviourTreeNodeCondition : IYuCoBehaviourTreeNode
    {
        private readonly Func<bool> _condition;

        public YuCoBehaviourTreeNodeCondition(Func<bool> condition)
        {
            _condition = condition;
        }

        public YuCoBehaviourTreeResultEnum Run(float deltaTime)
        {
            return _condition() ? YuCoBehaviourTreeResultEnum.Success : YuCoBehaviourTreeResultEnum.Failure;
        }

        public void Abort()
        {
        }
    }
}
