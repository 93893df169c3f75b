/*
 * A behaviour-tree leaf that holds the entity in place while its field of view sweeps side to
 * side. It saves the entity's forward vector, the entity's rotation and the field of view's
 * rotation when constructed, that is when the tree is built. Each update first turns the entity
 * back to the saved forward, then yaws the field of view sinusoidally around its saved rotation.
 * Every path through OnUpdate returns Running, and OnExit puts both saved rotations back.
 */
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using YusamCommon;

namespace Game
{
    public class GameAiPatrolStayNode : YuCoBehaviourTreeNodeAbstract
    {
        private readonly IEntity entityOwner;
        private readonly GameAiBlackboard _blackboard;
        private readonly GameAiBlackboardConfigSo _blackboardConfigSo;
        private readonly Quaternion _fieldOfViewRotationSaved;
        private readonly Quaternion _entityRotationSaved;
        private readonly Vector3 _saveForward;

        public GameAiPatrolStayNode(IEntity entity, GameAiBlackboard blackboard, GameAiBlackboardConfigSo blackboardConfigSo)
        {
            entityOwner = entity;
            _blackboard = blackboard;
            _blackboardConfigSo = blackboardConfigSo;

            // These are captured once, at tree construction, so entering the node later with a
            // different facing still turns back to this one.
            _saveForward = entityOwner.GetTransform().forward;
            _entityRotationSaved = entityOwner.GetTransform().rotation;
            _fieldOfViewRotationSaved = _blackboard.fieldOfView.transform.rotation;
        }

        protected override void OnEnter()
        {
            _blackboard.fieldOfView.SetMaterialFar(_blackboard.fieldOfViewMaterialNormal);
        }

        protected override void OnExit()
        {
            _blackboard.fieldOfView.transform.rotation = _fieldOfViewRotationSaved;
            entityOwner.GetTransform().rotation = _entityRotationSaved;
            entityOwner.GetRotateRequest().Invoke(_saveForward);
        }

        protected override void OnAbort()
        {
        }

        protected override YuCoBehaviourTreeResultEnum OnUpdate(float deltaTime)
        {
            // check slow motion
            if (Time.timeScale < 1)
            {
                return YuCoBehaviourTreeResultEnum.Running;
            }

            // check character lock move  
            if (!entityOwner.GetMoveCondition().Invoke())
            {
                return YuCoBehaviourTreeResultEnum.Running;
            }

            // rotate to save direction
            float dirAngle = Vector3.Angle(entityOwner.GetTransform().forward, _saveForward);
            // An angle above one degree counts as off target, so the sweep starts once the facing
            // is back within a degree of the saved one.
            if (dirAngle > 1.0f)
            {
                entityOwner.GetRotateRequest().Invoke(_saveForward);
                return YuCoBehaviourTreeResultEnum.Running;
            }

            // rotate sin
            float sinVal = Mathf.Sin(Time.time * _blackboardConfigSo.patrolStayRotateSpeed) * _blackboardConfigSo.patrolStayRotateAngle;
            // Composing with the saved rotation sets an absolute rotation each update, so the
            // sweep does not accumulate.
            GameAiBlackboardUseCase.Bb(entityOwner).fieldOfView.transform.rotation = _fieldOfViewRotationSaved * Quaternion.Euler(0, sinVal, 0);
            return YuCoBehaviourTreeResultEnum.Running;
        }
    }
}
