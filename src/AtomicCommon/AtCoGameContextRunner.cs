/*
 * Scene context runner whose Unity callbacks use the default execution order, zero.
 */
using Atomic.Contexts;
using UnityEngine;

namespace AtomicCommon
{
    [DefaultExecutionOrder(0)]
    public class AtCoGameContextRunner : SceneContextRunner { }
}
