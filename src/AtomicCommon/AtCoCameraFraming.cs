/*
 * Serializable settings: the follow-point framing offset, starting at zero, and follow smoothing
 * sharpness, defaulting to 10000.
 */
using System;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public sealed class AtCoCameraFraming
    {
        public ReactiveVariable<Vector2> followPointFraming = new ReactiveVariable<Vector2>(Vector2.zero);
        public float followingSharpness = 10000f;
    }
}
