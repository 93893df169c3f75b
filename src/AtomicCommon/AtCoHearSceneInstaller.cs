/*
 * Scene component that hands installation to a serialized AtCoHearInstaller, so hearing is
 * configured on a scene object.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoHearSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoHearInstaller _hearInstaller = null!;

        public override void Install(IEntity entity)
        {
            _hearInstaller.Install(entity);
        }
    }
}
