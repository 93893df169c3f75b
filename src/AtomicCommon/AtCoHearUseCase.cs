/*
 * Sends a sound to an entity by invoking its hear action with the source transform and volume;
 * returns false and does nothing when the entity has no hear action.
 */
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace AtomicCommon
{
    using static AtCoEntityAPI;

    public static class AtCoHearUseCase
    {
        public static bool HearAction(in IEntity entity, in Transform hearSource, in float volume)
        {
            if (!entity.TryGetHearAction(out var action)) return false;

            action.Invoke(new YuCoHearStruct() {hearSource = hearSource, hearVolume = volume});
            return true;
        }
    }
}
