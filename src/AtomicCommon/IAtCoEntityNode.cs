using Atomic.Entities;
using Modules.BehaviourTree;

namespace AtomicCommon
{
    /// <summary>
    /// Behaviour-tree node that also takes an entity through an Init call.
    /// </summary>
    public interface IAtCoEntityNode : IBehaviourNode
    {
        public void Init(IEntity entity);
    }
}
