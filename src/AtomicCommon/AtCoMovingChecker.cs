/*
 * Detects when a tracked position has stopped moving. FrameStore is fed one position per call and
 * samples the distance moved over frameTrigger calls. When avgReset samples have been gathered,
 * their average is compared with deltaAvg, and the result is latched until IsNotMoving reads it.
 * Init or the constructor with parameters must set the thresholds. With the defaults of 0, every
 * call triggers, each sample is averaged on its own, and only zero movement counts as stopped.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoMovingChecker
    {
        /// <summary>
        /// Number of FrameStore calls per trigger.
        /// </summary>
        private int _frameTrigger;
        /// <summary>
        /// Number of distance samples averaged before each verdict.
        /// </summary>
        private int _avgReset;
        /// <summary>
        /// Average sample distance at or below which the position counts as not moving.
        /// </summary>
        private float _deltaAvg;

        private int _frameTriggered;
        private int _frameCurrent;

        private Vector3 _lastPos;
        private Vector3 _dir;
        private readonly List<float> _distanceList = new List<float>();
        private bool _isNotMoving;

        public AtCoMovingChecker(int frameTrigger, float deltaAvg, int avgReset)
        {
            _frameTrigger = frameTrigger;
            _deltaAvg = deltaAvg;
            _avgReset = avgReset;
            Reset();
        }

        public AtCoMovingChecker()
        {
            Reset();
        }

        public void Init(int frameTrigger, float deltaAvg, int avgReset)
        {
            _frameTrigger = frameTrigger;
            _deltaAvg = deltaAvg;
            _avgReset = avgReset;
            Reset();
        }

        /// <summary>
        /// Clears progress and the latched verdict but leaves _lastPos untouched. The next trigger
        /// sets _lastPos before any distance is measured, so the stale value is never used.
        /// </summary>
        public void Reset()
        {
            _distanceList.Clear();
            _frameCurrent = 0;
            _frameTriggered = 0;
            _isNotMoving = false;
        }

        public void FrameStore(Vector3 position)
        {
            _frameCurrent++;
            if (_frameCurrent >= _frameTrigger)
            {
                _frameCurrent = 0;
                _frameTriggered++;

                // Measures only on every second trigger. The other trigger just sets _lastPos, so
                // each sample spans one trigger period. With frameTrigger 5, _lastPos is set at
                // call 5 and distance is measured at call 10. Then _lastPos is set at call 15 and
                // distance is measured at call 20.
                if (_frameTriggered >= 2)
                {
                    _frameTriggered = 0;

                    _dir = _lastPos - position;
                    _distanceList.Add(_dir.magnitude);

                    // With avgReset 3 and deltaAvg 0.1, samples of 0.05, 0.1 and 0.12 average
                    // 0.09, so the position counts as not moving. The list is cleared either way.
                    if (_distanceList.Count >= _avgReset)
                    {
                        var avgDistance = _distanceList.Average();
                        _isNotMoving = avgDistance <= _deltaAvg;
                        _distanceList.Clear();
                    }
                }

                _lastPos = position;
            }
        }

        /// <summary>
        /// Reports a stop only once. A true result resets the checker, so the next stop needs a
        /// full set of new samples.
        /// </summary>
        public bool IsNotMoving()
        {
            if (!_isNotMoving) return _isNotMoving;
            Reset();
            return true;
        }
    }
}
