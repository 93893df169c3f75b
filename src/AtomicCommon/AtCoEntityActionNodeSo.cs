using System;
using Modules.BehaviourTree;

namespace AtomicCommon
{
    /// <summary>
    /// Leaf node that runs Action and succeeds.
    /// </summary>
    public abstract class AtCoEntityActionNodeSo : AtCoEntityNodeSo
    {
        public Action Action { get; set; }

        protected override BehaviourResult DoUpdate(float deltaTime)
        {
            Action();
            return BehaviourResult.Success;
        }
    }
}
