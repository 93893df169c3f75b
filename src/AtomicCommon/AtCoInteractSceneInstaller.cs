/*
 * Scene component that installs an AtCoInteractInstaller and keeps the entity, so that Interact
 * can later fire AtCoInteractUseCase.Interact against the entity's current interact target;
 * Install must run before Interact.
 */
using Atomic.Entities;
using UnityEngine;
using UnityEngine.Serialization;

namespace AtomicCommon
{
    public sealed class AtCoInteractSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private AtCoInteractInstaller interactInstaller = null!;
        IEntity _entity = null!;

        public override void Install(IEntity entity)
        {
            _entity = entity;
            interactInstaller.Install(entity);
        }

        void Interact()
        {
            AtCoInteractUseCase.Interact(in _entity);
        }
    }
}
