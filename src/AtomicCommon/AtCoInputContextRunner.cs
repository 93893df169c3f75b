/*
 * Keeps SceneContextRunner behaviour unchanged, pinned to Unity script execution order zero.
 */
using UnityEngine;
using Atomic.Contexts;

namespace AtomicCommon
{
    [DefaultExecutionOrder(0)]
    public class AtCoInputContextRunner : SceneContextRunner
    {
    }
}
