using Atomic.Entities;
using Modules.BehaviourTree;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Behaviour-tree node asset; each entity runs its own copy. Running and Failure keep the node
    /// active; Success (the state was changed) and Exit leave it, so the next Run enters it again.
    /// </summary>
    public abstract class AtCoEntityNodeSo : ScriptableObject, IAtCoEntityNode
    {
        [SerializeField] protected bool isDebugging;

        protected IEntity entityOwner;

        private bool _isActive;

        public virtual void Init(IEntity entity)
        {
            entityOwner = entity;
        }

        /// <summary>
        /// DoEnable on entry, then DoUpdate; DoDisable when the result leaves the node.
        /// </summary>
        public BehaviourResult Run(float deltaTime)
        {
            if (!_isActive)
            {
                _isActive = true;
                DoEnable();
            }

            var result = DoUpdate(deltaTime);
            if (result == BehaviourResult.Success || result == BehaviourResult.Exit)
            {
                _isActive = false;
                DoDisable();
            }

            return result;
        }

        protected virtual void DoEnable()
        {
        }

        protected virtual void DoDisable()
        {
        }

        protected abstract BehaviourResult DoUpdate(float deltaTime);
    }
}
