// Replacement of the Atomic.Entities scene entity pool: only what the game calls.
using System.Collections.Generic;
using UnityEngine;

namespace Atomic.Entities
{
    /// <summary>
    /// Pool of inactive SceneEntity clones under a container; Rent creates more when empty, and
    /// Return skips entities already in the pool.
    /// </summary>
    public class SceneEntityPool : IEntityPool
    {
        private readonly SceneEntity _prefab;
        private readonly Transform _container;
        private readonly Queue<SceneEntity> _queue = new Queue<SceneEntity>();

        public SceneEntityPool(SceneEntity prefab, Transform container)
        {
            _prefab = prefab;
            _container = container;
        }

        public void Init(int count)
        {
            for (int i = 0; i < count; i++)
                _queue.Enqueue(Create());
        }

        public IEntity Rent()
        {
            if (!_queue.TryDequeue(out SceneEntity entity))
                entity = Create();
            entity.gameObject.SetActive(true);
            return entity;
        }

        /// <summary>
        /// Deactivates the entity and moves it back under the container.
        /// </summary>
        public void Return(IEntity entity)
        {
            if (!SceneEntity.TryCast(entity, out SceneEntity sceneEntity) || _queue.Contains(sceneEntity))
                return;
            sceneEntity.gameObject.SetActive(false);
            sceneEntity.transform.SetParent(_container);
            _queue.Enqueue(sceneEntity);
        }

        private SceneEntity Create()
        {
            SceneEntity entity = SceneEntity.Create(_prefab, _container);
            entity.gameObject.SetActive(false);
            return entity;
        }
    }
}
