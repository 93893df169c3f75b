/*
 * Scene context component deriving SingletonSceneContext of itself and implementing
 * IAtCoGameContext. DisallowMultipleComponent allows one per GameObject, and order -10999 runs its
 * Unity callbacks before default-order scripts.
 */
using System;
using UnityEngine;
using Atomic.Contexts;
using AtomicCommon;
using Object = UnityEngine.Object;

namespace AtomicCommon
{
    [DisallowMultipleComponent]
    [DefaultExecutionOrder(-10999)]
    public class AtCoGameContext : SingletonSceneContext<AtCoGameContext>, IAtCoGameContext
    {
        [SerializeField] private bool isSingleton = true;
    }



}
