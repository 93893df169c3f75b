/*
 * Base for weapon scene installers. It keeps the owning entity and installs the shared weapon
 * installer on it; subclasses configure that installer before calling this Install.
 */
using AtomicCommon;
using Atomic.Entities;
using UnityEngine;
using SolbetorCommon;

namespace Game
{
    public abstract class GameWeaponBaseSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] protected SceneEntity ownerSceneEntity;
        [SerializeField] protected YuCoAnimatorDelegateDispatcher animatorDelegateDispatcher;
        [SerializeField] protected AtCoWeaponInstaller weaponInstaller;
        protected IEntity EntityOwner;

        public override void Install(IEntity entity)
        {
            // Stored so the weapon action can be invoked later without passing the entity.
            EntityOwner = entity;
            weaponInstaller.Install(entity);
        }

        /// <summary>
        /// Fires the weapon action registered on the stored entity, so Install must have run first.
        /// </summary>
        private void WeaponActionInvoke()
        {
            AtCoEntityAPI.GetWeaponAction(EntityOwner).Invoke();
        }
    }
}
