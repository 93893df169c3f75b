using System;
using UnityEngine;

namespace SolbetorCommon
{
    /// <summary>
    /// Timer counting down from its period. Reset(period) sets the period; Reset() restarts from
    /// it. Expired at zero or below; Tick does not stop there.
    /// </summary>
    [Serializable]
    public class YuCoCountDown
    {
        [SerializeField] private float _period;
        private float _current;

        public YuCoCountDown(float period)
        {
            Reset(period);
        }

        public void Reset()
        {
            _current = _period;
        }

        public void Reset(float period)
        {
            Reset(period, period);
        }

        /// <summary>
        /// Sets the period and the time left; a time left of 0 makes it expired at once.
        /// </summary>
        public void Reset(float period, float current)
        {
            _period = period;
            _current = current;
        }

        public void Tick(float deltaTime)
        {
            _current -= deltaTime;
        }

        public bool IsExpired()
        {
            return _current <= 0f;
        }

        /// <summary>
        /// 0 at reset, 1 at expiry, above 1 once past it (1 for a zero period).
        /// </summary>
        public float GetProgress()
        {
            return _period > 0f ? 1f - _current / _period : 1f;
        }

        public float GetDuration()
        {
            return _period;
        }
    }
}
