/*
 * Gives an entity a hearing channel. The hear action added to the entity forwards each
 * YuCoHearStruct to the hear event while _enabled is true, so senders call the action and
 * listeners subscribe to the event.
 */
using System;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    [Serializable]
    public class AtCoHearInstaller : IEntityInstaller
    {
        [SerializeField] private ReactiveBool _enabled = new(true);

        private BaseEvent<YuCoHearStruct>  _hearEvent  = new();
        private BaseAction<YuCoHearStruct> _hearAction = null!;

        public void Install(IEntity entity)
        {
            _hearAction = new BaseAction<YuCoHearStruct>((hearStruct) =>
            {
                // Checked on every call, so toggling _enabled at runtime mutes or unmutes hearing
                // without reinstalling.
                if (!_enabled.Value) return;
                _hearEvent.Invoke(hearStruct);
            });

            entity.AddHearAction(_hearAction);
            entity.AddHearEvent(_hearEvent);
        }
    }
}
