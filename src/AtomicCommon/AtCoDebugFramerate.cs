/*
 * Measures frame rates and draws them as an on-screen overlay. FixedUpdate only raises a flag.
 * Update accumulates frame deltas and turns that flag into physics-frame samples one frame later.
 * Once per intervalUpdate seconds of unscaled time, Update converts the sums into average,
 * minimum, maximum and physics FPS, and then clears them. Numbers become text by indexing the
 * framerateStrings table. OnGUI only reads the resulting reactive strings.
 */
using System;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoDebugFramerate : MonoBehaviour
    {
        public ReactiveVariable<string> physicsRate;
        public ReactiveVariable<string> physicsFps;
        public ReactiveVariable<string> avgFps;
        public ReactiveVariable<string> avgFpsMin;
        public ReactiveVariable<string> avgFpsMax;
        public float intervalUpdate = 1f;
        public Color debugColor = Color.black;
        public string[] framerateStrings = Array.Empty<string>();
        /// <summary>
        /// Set by FixedUpdate, which runs before Update in the same frame. Update moves it to
        /// _wasFixedUpdateLastFrame, so the frame after a physics step is the one counted.
        /// </summary>
        private bool _isFixedUpdateThisFrame;
        private bool _wasFixedUpdateLastFrame;
        private int _physFramesCount;
        private float _physFramesDeltaSum;
        private int _framesCount;
        private float _framesDeltaSum;
        private float _timeOfLastPoll;
        /// <summary>
        /// The extremes start at the infinities so the first delta of each interval replaces both.
        /// </summary>
        private float _minDeltaTimeForAvg = float.PositiveInfinity;
        private float _maxDeltaTimeForAvg = float.NegativeInfinity;

        private void FixedUpdate()
        {
            _isFixedUpdateThisFrame = true;
        }

        private void Update()
        {
            _framesCount++;
            _framesDeltaSum += Time.deltaTime;
            if (Time.deltaTime < _minDeltaTimeForAvg) _minDeltaTimeForAvg = Time.deltaTime;
            if (Time.deltaTime > _maxDeltaTimeForAvg) _maxDeltaTimeForAvg = Time.deltaTime;

            // Adds this frame's delta to the physics sums only when the previous frame had a fixed
            // step.
            if (_wasFixedUpdateLastFrame)
            {
                _wasFixedUpdateLastFrame = false;
                _physFramesCount++;
                _physFramesDeltaSum += Time.deltaTime;
            }

            if (_isFixedUpdateThisFrame)
            {
                _wasFixedUpdateLastFrame = true;
                _isFixedUpdateThisFrame = false;
            }

            // Uses unscaled time so the interval is unaffected by Time.timeScale.
            if (Time.unscaledTime - _timeOfLastPoll > intervalUpdate)
            {
                // The rate is the inverse of the average delta. For example, 60 frames whose
                // deltas sum to 1.0 give 1 / (1.0 / 60) = 60.
                var fixedFps = 1f / (_physFramesDeltaSum / _physFramesCount);
                avgFps.Value =
                    GetNumberString(Mathf.RoundToInt(1f / (_framesDeltaSum / _framesCount)));
                // The minimum FPS comes from the largest delta and the maximum FPS from the
                // smallest. A worst delta of 0.05 shows as 20.
                avgFpsMin.Value =
                    GetNumberString(Mathf.RoundToInt(1f / _maxDeltaTimeForAvg));
                avgFpsMax.Value =
                    GetNumberString(Mathf.RoundToInt(1f / _minDeltaTimeForAvg));
                physicsFps.Value = GetNumberString(Mathf.RoundToInt(fixedFps));

                _physFramesDeltaSum = 0;
                _physFramesCount = 0;
                _framesDeltaSum = 0;
                _framesCount = 0;
                _minDeltaTimeForAvg = float.PositiveInfinity;
                _maxDeltaTimeForAvg = float.NegativeInfinity;
                _timeOfLastPoll = Time.unscaledTime;
            }

            // Shows the configured physics step rate, refreshed every frame. A fixedDeltaTime of
            // 0.02 gives 50.
            physicsRate.Value =
                GetNumberString(Mathf.RoundToInt(1f / Time.fixedDeltaTime));
        }

        /// <summary>
        /// Looks up a precomputed string for the value. A negative value, or one at or past the
        /// second-to-last index, maps to the last entry. With 301 strings, 120 gives entry 120 and
        /// 300 gives entry 300. The table must hold at least one entry.
        /// </summary>
        private string GetNumberString(int fps)
        {
            return fps >= framerateStrings.Length - 1 || fps < 0
                ? framerateStrings[framerateStrings.Length - 1]
                : framerateStrings[fps];
        }

        private void OnGUI()
        {
            GUILayout.BeginArea(new Rect(10f, 10f, Screen.width - 20, Screen.height - 20));
            // GUIStyle is a reference type, so these settings change the skin's shared label style
            // itself, not a copy.
            var style = GUI.skin.label;
            style.fontSize = 8;
            style.normal.textColor = debugColor;
            style.active.textColor = debugColor;
            style.hover.textColor = debugColor;
            style.focused.textColor = debugColor;
            GUILayout.Label("Physics FPS: " + physicsFps.Value, style);
            GUILayout.Label("Physics Rate: " + physicsRate.Value, style);
            GUILayout.Label("Avg FPS: " + avgFps.Value, style);
            GUILayout.Label("Avg FPS Min: " + avgFpsMin.Value, style);
            GUILayout.Label("Avg FPS Max: " + avgFpsMax.Value, style);
            GUILayout.EndArea();
        }
    }
}
