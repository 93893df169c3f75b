/*
 * Scene context runner whose execution order is set to 0.
 */
using Atomic.Contexts;
using UnityEngine;

namespace AtomicCommon
{
    [DefaultExecutionOrder(0)]
    public class AtCoPlayerContextRunner : SceneContextRunner
    {
    }
}
