using System;
using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Counts up from 0 by Tick; expired once the count reaches max. Tick keeps counting past it.
    /// </summary>
    [Serializable]
    public class YuCoCounterUp
    {
        [SerializeField] private int _max;
        private int _current;

        public YuCoCounterUp(int max)
        {
            Reset(max);
        }

        public void Reset()
        {
            _current = 0;
        }

        public void Reset(int max)
        {
            _max = max;
            _current = 0;
        }

        public void Tick()
        {
            _current++;
        }

        public bool IsExpired()
        {
            return _current >= _max;
        }

        public int GetCurrent()
        {
            return _current;
        }

        public int GetMax()
        {
            return _max;
        }
    }
}
