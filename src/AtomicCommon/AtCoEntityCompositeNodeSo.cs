using System.Collections.Generic;
using Atomic.Entities;
using Modules.BehaviourTree;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Runs its children in order on every tick while they return pass, and returns the first other
    /// result: pass Success makes a sequence, pass Failure a selector. Each child is this entity's
    /// own copy of its asset.
    /// </summary>
    [CreateAssetMenu(fileName = "AtCoEntityCompositeNodeSo", menuName = "AtomicCommon/Ai/AtCoEntityCompositeNodeSo")]
    public class AtCoEntityCompositeNodeSo : AtCoEntityNodeSo
    {
        [SerializeField] private BehaviourResult pass;
        [SerializeField] private List<AtCoEntityNodeSo> children;

        private AtCoEntityNodeSo[] _children;

        public override void Init(IEntity entity)
        {
            base.Init(entity);
            _children = new AtCoEntityNodeSo[children.Count];
            for (int i = 0; i < _children.Length; i++)
            {
                _children[i] = Instantiate(children[i]);
                _children[i].Init(entity);
            }
        }

        protected override BehaviourResult DoUpdate(float deltaTime)
        {
            foreach (var child in _children)
            {
                var result = child.Run(deltaTime);
                if (result != pass)
                {
                    return result;
                }
            }

            return pass;
        }
    }
}
