/*
 * Base for animator state behaviours that, on state entry, find the SceneEntityProxy on the
 * animator's object and cache it and its source entity for subclasses.
 */
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public abstract class AtCoAbstractSceneEntityProxyStateMachineBehaviour : StateMachineBehaviour
    {
        protected IEntity entityOwner;
        protected SceneEntityProxy SceneEntityProxy;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // The lookup runs only until a proxy is found; later entries reuse the cached one.
            if (SceneEntityProxy != null) return;
            SceneEntityProxy = animator.GetComponent<SceneEntityProxy>();
            if (SceneEntityProxy != null) entityOwner = SceneEntityProxy._source;
        }
        
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
