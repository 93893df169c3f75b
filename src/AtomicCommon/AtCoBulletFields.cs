/*
 * Builds an entity's bullet pool from inspector settings, moving the pool container under the game
 * context's world container and pre-filling the pool with bulletPoolInitSize instances.
 */
using System;
using Atomic.Entities;
using Atomic.Contexts;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public class AtCoBulletFields
    {
        public int bulletPoolInitSize = 100;
        public float bulletLife = 5.000f;
        public float bulletSpeed = 10f;
        public Transform bulletPoolContainer;
        public SceneEntity bulletPrefab;
        private IAtCoGameContext _gameContext;

        public void Install(IEntity entity)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;

            // Runs before SetParent, so the suffix is the name of the container's original parent.
            bulletPoolContainer.name += " - " + bulletPoolContainer.parent.name;

            bulletPoolContainer.SetParent(AtCoGameContextAPI.GetWorldContainer(_gameContext));

            AtCoEntityAPI.AddBulletPool(entity, new SceneEntityPool(bulletPrefab, bulletPoolContainer));
            AtCoEntityAPI.GetBulletPool(entity).Init(bulletPoolInitSize);
        }
    }
}
