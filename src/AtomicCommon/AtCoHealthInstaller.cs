/*
 * Gives an entity health, max health, god mode and damage, death and restore events, and keeps an
 * optional progress bar in step. Damage goes through the registered take-damage action, which
 * either passes it to a shield or lowers health directly. Each health change updates the bar and
 * fires death or restore events depending on whether the entity's game object is active. The
 * shield hookup waits until entity init.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using SolbetorCommon;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoHealthInstaller : IEntityInstaller
    {
        /// <summary>
        /// Optional; each bar update is skipped when it is not assigned.
        /// </summary>
        [SerializeField] private AtCoProgressBarUi _progressBarUi;

        /// <summary>
        /// When true, the take-damage action returns before any shield, health or event work.
        /// </summary>
        [SerializeField] private ReactiveVariable<bool> _isGod = new ReactiveVariable<bool>(false);

        [SerializeField] private ReactiveInt _health = new ReactiveInt(100);
        [SerializeField] private ReactiveInt _maxHealth = new ReactiveInt(100);

        /// <summary>
        /// These gate only the handler events; the plain death and restore events fire regardless.
        /// </summary>
        [SerializeField] private bool eventOnDeath = true;
        [SerializeField] private bool eventOnRestore = true;

        /// <summary>
        /// Built in Install from TakeDamageAction and registered as the entity's take-damage
        /// action.
        /// </summary>
        private BaseAction<YuCoDamageStruct> _healthTakeDamageAction;

        /// <summary>
        /// Kept for the shield callback and TakeDamage, which run outside Install.
        /// </summary>
        private IEntity _entity;

        public void Install(IEntity entity)
        {
            _entity = entity;

            _healthTakeDamageAction =
                new BaseAction<YuCoDamageStruct>(TakeDamageAction(entity));

            AtCoEntityAPI.AddHealth(entity, _health);
            AtCoEntityAPI.AddHealthIsGod(entity, _isGod);
            AtCoEntityAPI.AddHealthMax(entity, _maxHealth);
            AtCoEntityAPI.AddHealthTakeDamageAction(entity, _healthTakeDamageAction);
            AtCoEntityAPI.AddHealthTakeDamageEvent(entity, new BaseEvent<YuCoDamageStruct>());
            AtCoEntityAPI.AddHealthDeathEvent(entity, new BaseEvent());
            AtCoEntityAPI.AddHealthDeathBeforeHandlerEvent(entity, new BaseEvent());
            AtCoEntityAPI.AddHealthDeathAfterHandlerEvent(entity, new BaseEvent());
            AtCoEntityAPI.AddHealthRestoreEvent(entity, new BaseEvent());
            AtCoEntityAPI.AddHealthRestoreHandlerEvent(entity, new BaseEvent());

            AtCoEntityAPI.GetHealth(entity).Subscribe((value) =>
                {
                    if (_progressBarUi)
                    {
                        // Multiplying by 1f forces float division: health 50 of 100 gives 0.5,
                        // where integer division would give 0.
                        _progressBarUi.GetProgressValue().Value = value * 1f / _maxHealth.Value;
                    }

                    // Death is reported only while the object is active, and restore only while it
                    // is inactive, so an inactive entity whose health rises above 0 raises
                    // restore.
                    if (AtCoEntityAPI.GetTransform(entity).gameObject.activeSelf)
                    {
                        if (value <= 0)
                        {
                            AtCoEntityAPI.GetHealthDeathEvent(entity).Invoke();

                            if (eventOnDeath)
                            {
                                AtCoHealthUseCase.HealthDeathBeforeHandlerInvoke(in entity);
                                AtCoHealthUseCase.HealthDeathAfterHandlerInvoke(in entity);
                            }
                        }
                    }
                    else
                    {
                        if (value > 0)
                        {
                            if (eventOnRestore)
                            {
                                // The restore handler runs before the restore event, the reverse
                                // of the death path, where the event comes first.
                                AtCoHealthUseCase.HealthRestoreHandlerInvoke(in entity);
                            }

                            AtCoEntityAPI.GetHealthRestoreEvent(entity).Invoke();
                        }
                    }
                });

            // Checked at entity init rather than in Install, so a shield registered by an
            // installer that runs later is still found.
            entity.WhenInit(() =>
            {
                if (AtCoEntityAPI.HasShield(entity))
                {
                    // Shield damage events feed back into health through ShieldDamageTakeAction.
                    AtCoEntityAPI.GetShieldTakeDamageEvent(entity)
                        .Subscribe(ShieldDamageTakeAction());

                    if (_progressBarUi)
                    {
                        _progressBarUi.GetSecondProgressEnable().Value =
                            AtCoEntityAPI.GetShieldEnabled(entity).Value;
                    }

                    AtCoEntityAPI.GetShield(entity).Subscribe((value) =>
                    {
                        if (_progressBarUi)
                        {
                            _progressBarUi.GetSecondProgressValue().Value =
                                value * 1f / AtCoEntityAPI.GetShieldMax(entity).Value;
                        }
                    });

                    if (_progressBarUi)
                    {
                        _progressBarUi.GetSecondProgressValue().Value =
                            AtCoEntityAPI.GetShield(entity).Value * 1f / AtCoEntityAPI.GetShieldMax(entity).Value;
                    }
                }

                // Sets the initial health bar fill; for example, 100 of 100 gives 1.
                if (_progressBarUi)
                {
                    _progressBarUi.GetProgressValue().Value = _health.Value * 1f / _maxHealth.Value;
                }
            });
        }

        private Action<YuCoDamageStruct> TakeDamageAction(IEntity entity)
        {
            return (YuCoDamageStruct damageStruct) =>
            {
                if (_isGod.Value)
                {
                    return;
                }

                // With a shield, the shield's take-damage action receives the damage and health
                // changes come back through the shield event; this path raises only the general
                // take-damage event, not the health one.
                if (AtCoEntityAPI.HasShield(entity))
                {
                    AtCoEntityAPI.GetShieldTakeDamageAction(entity).Invoke(damageStruct);
                    AtCoEntityAPI.GetTakeDamageEvent(entity).Invoke(damageStruct);
                    return;
                }

                ChangeHealthByDamage(damageStruct);

                AtCoEntityAPI.GetHealthTakeDamageEvent(entity).Invoke(damageStruct);
                AtCoEntityAPI.GetTakeDamageEvent(entity).Invoke(damageStruct);
            };
        }

        private Action<YuCoDamageStruct> ShieldDamageTakeAction()
        {
            return (YuCoDamageStruct damageStruct) =>
            {
                ChangeHealthByDamage(damageStruct);

                if (_progressBarUi)
                {
                    _progressBarUi.GetSecondProgressValue().Value =
                        AtCoEntityAPI.GetShield(_entity).Value * 1f / AtCoEntityAPI.GetShieldMax(_entity).Value;
                }
            };
        }

        private void ChangeHealthByDamage(YuCoDamageStruct damageStruct)
        {
            int currentHealth = _health.Value;
            // Health already at 0 is left alone, so hits on a dead entity assign nothing.
            if (currentHealth == 0)
            {
                return;
            }

            // Clamped at 0: health 30 hit for 50 becomes 0, not -20.
            _health.Value = Mathf.Max(0, currentHealth - damageStruct.damageVolume);
        }

        /// <summary>
        /// Out-of-range values are clamped; with max 100, 150 becomes 100 and -5 becomes 0.
        /// </summary>
        public void SetupHealth(int newHealth)
        {
            _health.Value = Mathf.Clamp(newHealth, 0, _maxHealth.Value);
        }

        public void HealthRestore()
        {
            _health.Value = _maxHealth.Value;
        }

        public void HealthZero()
        {
            _health.Value = 0;
        }

        /// <summary>
        /// Goes through the health use case with a null damage source.
        /// </summary>
        public void TakeDamage(int damage)
        {
            AtCoHealthUseCase.HealthTakeDamage(in _entity, null, in damage);
        }
    }
}
