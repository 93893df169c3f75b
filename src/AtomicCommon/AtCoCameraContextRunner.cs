/*
 * Inherits all runtime behaviour from SceneContextRunner, ordered at DefaultExecutionOrder 0.
 */
using Atomic.Contexts;
using UnityEngine;

namespace AtomicCommon
{
    [DefaultExecutionOrder(0)]
    public class AtCoCameraContextRunner : SceneContextRunner
    {
    }
}
