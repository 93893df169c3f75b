/*
 * Scene component that turns its entity into a bullet: it registers the visual container, then
 * installs a private copy of the bullet asset so each bullet has its own flight state.
 */
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public sealed class AtCoBulletInstaller : SceneEntityInstaller
    {
        [SerializeField] private Transform bulletVisualContainer;
        [SerializeField] private AtCoBulletEntitySo bulletEntitySo;
        
        private IEntity _entity;
        private bool   _installed;

        public override void Install(IEntity entity)
        {
            entity.AddBulletVisualContainer(bulletVisualContainer);
            _entity = entity;

            // The serialized asset is swapped for its clone, so the field refers to a per-bullet
            // copy after install.
            bulletEntitySo = bulletEntitySo.InstantiateSelf();
            bulletEntitySo.Install(entity);
            _installed = true;
        }
        
        private void OnDrawGizmosSelected()
        {
            // Gizmos are skipped in the editor until Install has run, since _entity is only set
            // there.
            if (!_installed) return;
            
            bulletEntitySo.OnGizmosDraw(_entity);
        }
    }
}
