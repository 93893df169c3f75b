/*
 * Adds a combat action that fires the combat event only when the combat condition passes, plus an
 * empty request, condition and event for other code to use.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoCombatInstaller : IEntityInstaller
    {
        public void Install(IEntity entity)
        {
            entity.AddCombatAction(new BaseAction(() =>
            {
                if (!entity.GetCombatCondition().Invoke()) return;
                entity.GetCombatEvent().Invoke();
            }));
            
            entity.AddCombatRequest(new BaseRequest());
            entity.AddCombatCondition(new AndExpression());
            entity.AddCombatEvent(new BaseEvent());
        }
    }
}
