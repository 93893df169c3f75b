using System;
using Modules.BehaviourTree;

namespace AtomicCommon
{
    /// <summary>
    /// Leaf node that succeeds while Condition holds and fails otherwise.
    /// </summary>
    public abstract class AtCoEntityConditionNodeSo : AtCoEntityNodeSo
    {
        public Func<bool> Condition { get; set; }

        protected override BehaviourResult DoUpdate(float deltaTime)
        {
            return Condition() ? BehaviourResult.Success : BehaviourResult.Failure;
        }
    }
}
