/*
 * Scene component that passes its entity on to a serialized character controller installer.
 */
using System;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoCharacterControllerSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoCharacterControllerInstaller characterController;

        public override void Install(IEntity entity)
        {
            characterController.Install(entity);
        }
    }
}
