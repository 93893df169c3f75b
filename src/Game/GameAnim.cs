/*
 * Holds a shared event-name string whose value equals its own field name, ReceiveEvent.
 */
using Atomic.Entities;
using UnityEngine;
using YusamCommon;

namespace Game
{
    public static class GameAnim
    {
        #region ==================== Variables ====================

        public static string ReceiveEvent = nameof(ReceiveEvent);

        #endregion
    }
}
