/*
 * Installs the AI side of a character on an entity. It installs and registers both blackboards,
 * sets the enabled flag and the root behaviour node, and starts in the Patrol state. On each
 * update or fixed update, depending on updateMode, it runs the entity's own copy of the root node
 * while isEnabled is true, and otherwise the tree built from the blackboard config. Damage from a
 * player-tagged source and sounds from a bomb-tagged source both store that source's position as
 * the loss point and fire the loss point request.
 */
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using YusamCommon;

namespace Game
{
    public class GameBaseAiCharacter : SceneEntityInstaller
    {
        /// <summary>
        /// Also decides whether the field of view object is active, both at install and on every
        /// change.
        /// </summary>
        [SerializeField] protected ReactiveVariable<bool> isEnabled = new(true);
        [SerializeField] protected GameAiBlackboardCharacter blackboard;
        [SerializeField] protected YuCoUpdateMode updateMode;
        [SerializeField] private ReactiveVariable<AtCoEntityNodeSo> rootNode = new();

        /// <summary>
        /// Copied on init, so the entity works on its own instance rather than on the asset.
        /// </summary>
        [SerializeField, YuCoInlineScriptableObject] protected YuCoAiBaseBlackboardConfigSo _gameAiBlackboardConfigSo;
        [SerializeField] private GameAiBlackboard _gameAiBlackboard;

        /// <summary>
        /// Stays null when no config is assigned, which the ?. calls in the update handlers allow
        /// for.
        /// </summary>
        private IYuCoBehaviourTreeNode _behaviourTreeNode;

        /// <summary>
        /// A per-entity copy of rootNode, so node state such as timers and counters is not shared
        /// between characters that use the same asset.
        /// </summary>
        private AtCoEntityNodeSo _rootNodeSo;

        public override void Install(IEntity entity)
        {
            _gameAiBlackboard.Install(entity);
            blackboard.Install(entity);

            GameEntityAPI.AddGameAiBlackboard(entity, _gameAiBlackboard);
            AtCoEntityAPI.AddBlackboard(entity, blackboard);
            AtCoEntityAPI.AddBlackboardEnabled(entity, isEnabled);
            AtCoEntityAPI.AddAiBehaviourTree(entity, rootNode);

            RootNodeInit(entity);
            
            // Each change of the assigned root node rebuilds the running copy.
            rootNode.Subscribe(newValue =>
            {
                RootNodeInit(entity);
            });
            
            blackboard.fieldOfView.gameObject.SetActive(isEnabled.Value);
            GameAiBlackboardUseCase.Bb(entity).currentState.Value = GameAiStateCharacter.Patrol;

            entity.WhenInit(() =>
            {
                if (_gameAiBlackboardConfigSo)
                {
                    _gameAiBlackboardConfigSo = Object.Instantiate(_gameAiBlackboardConfigSo);
                    _behaviourTreeNode = CreateBehaviourTree(entity, _gameAiBlackboardConfigSo);
                }
            });

            // A handler is registered only for the matching mode; with any other updateMode no
            // handler is registered and the AI gets no ticks.
            if (updateMode == YuCoUpdateMode.Update)
            {
                entity.WhenUpdate(deltaTime =>
                {
                    if (isEnabled.Value)
                    {
                        if (_rootNodeSo == null)
                        {
                            return;
                        }
                        _rootNodeSo.Run(deltaTime);
                    }
                    else
                    {
                        _behaviourTreeNode?.Run(deltaTime);
                    }
                });
            }

            if (updateMode == YuCoUpdateMode.FixedUpdate)
            {
                entity.WhenFixedUpdate(deltaTime =>
                {
                    if (isEnabled.Value)
                    {
                        if (_rootNodeSo == null)
                        {
                            return;
                        }
                        _rootNodeSo.Run(deltaTime);
                    }
                    else
                    {
                        _behaviourTreeNode?.Run(deltaTime);
                    }
                });
            }

            isEnabled.Subscribe(_ =>
            {
                blackboard.fieldOfView.gameObject.SetActive(isEnabled.Value);
            });

            AtCoEntityAPI.GetTakeDamageEvent(entity).Subscribe(damageStruct =>
            {
                if (damageStruct.damageSource &&
                    damageStruct.damageSource.TryGetEntity(out var e))
                {
                    if (AtCoEntityAPI.HasPlayerTag(e))
                    {
                        // The point and the flag are written before the request fires, so its
                        // listeners read the new position.
                        GameAiBlackboardUseCase.Bb(entity).lossPoint.Value = AtCoEntityAPI.GetTransform(e).position;
                        GameAiBlackboardUseCase.Bb(entity).hasLossPoint.Value = true;
                        GameAiBlackboardUseCase.Bb(entity).lossPointRequest.Invoke();
                    }
                }
            });

            AtCoEntityAPI.GetHearEvent(entity).Subscribe(hearStruct =>
            {
                if (hearStruct.hearSource &&
                    hearStruct.hearSource.TryGetEntity(out var e))
                {
                    if (GameEntityAPI.HasGameBombEntityTag(e))
                    {
                        GameAiBlackboardUseCase.Bb(entity).lossPoint.Value = AtCoEntityAPI.GetTransform(e).position;
                        GameAiBlackboardUseCase.Bb(entity).hasLossPoint.Value = true;
                        GameAiBlackboardUseCase.Bb(entity).lossPointRequest.Invoke();
                    }
                }
            });

        }

        private void RootNodeInit(IEntity entity)
        {
            if (rootNode.Value)
            {
                // The previous copy is destroyed before it is replaced. A null rootNode leaves the
                // current copy running.
                if (_rootNodeSo)
                {
                    Destroy(_rootNodeSo);
                }
                _rootNodeSo = Object.Instantiate(rootNode.Value);
                _rootNodeSo.Init(entity);
            }
        }
        
        private IYuCoBehaviourTreeNode CreateBehaviourTree(IEntity entity, object blackboardConfigSo)
        {
            // The config must be a GameAiBlackboardConfigSo, or the cast throws.
            return GameAIBehaviourTree.CreateBehaviourTree(entity, _gameAiBlackboard, (GameAiBlackboardConfigSo)blackboardConfigSo);
        }
    }
}
