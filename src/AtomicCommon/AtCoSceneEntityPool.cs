/*
 * Pools instances of one SceneEntity prefab under a container transform and keeps idle instances
 * inactive in a queue. Init pre-creates instances, Rent takes one from the queue or creates a new
 * one when the queue is empty, Return puts one back, and Clear destroys the idle ones. The
 * protected virtual hooks set activation and parenting, and subclasses can override them.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Dependent on SceneEntity
    /// </summary>
    public class AtCoSceneEntityPool : IEntityPool
    {
        private readonly SceneEntity _prefab;
        private readonly Transform _container;

        // Cache
        private readonly Queue<SceneEntity> _queue = new Queue<SceneEntity>();

        public AtCoSceneEntityPool(SceneEntity prefab, Transform container, bool useSubContainer)
        {
            _prefab = prefab;
            _container = container;

            // The sub-container is named after the prefab with any trailing " (n)" removed, so a
            // prefab named "Zombie (2)" gets a child container "<Zombies>" under the given one.
            if (useSubContainer)
            {
                _container = new GameObject($"<{GetEntityType(prefab)}s>").transform;
                _container.parent = container;
            }
        }

        public void Init(int count)
        {
            for (var i = 0; i < count; i++)
            {
                var entityClone = SceneEntity.Create(_prefab, _container);
                OnCreate(entityClone);
                _queue.Enqueue(entityClone);
            }
        }

        public IEntity Rent()
        {
            return RentAsSceneEntity();
        }

        public SceneEntity RentAsSceneEntity()
        {
            if (!_queue.TryDequeue(out var entity))
            {
                entity = SceneEntity.Create(_prefab, _container);
                OnCreate(entity);
            }

            OnRent(entity);
            return entity;
        }

        public void Return(IEntity entity)
        {
            // Entities that are not a SceneEntity, or are already queued, are ignored, so
            // returning one twice cannot put it in the queue twice.
            if (SceneEntity.TryCast(entity, out var sceneEntity) && !_queue.Contains(sceneEntity))
            {
                OnReturn(sceneEntity);
                _queue.Enqueue(sceneEntity);
            }
        }

        public void Clear()
        {
            // Only idle, queued entities are destroyed; rented ones are left alone.
            foreach (var entity in _queue)
            {
                OnDestroy(entity);
                Object.Destroy(entity.gameObject);
            }

            _queue.Clear();
        }

        protected virtual void OnCreate(SceneEntity entity)
        {
            entity.gameObject.SetActive(false);
        }

        protected virtual void OnDestroy(SceneEntity entity)
        {
        }

        protected virtual void OnRent(SceneEntity entity)
        {
            entity.gameObject.SetActive(true);
        }

        protected virtual void OnReturn(SceneEntity entity)
        {
            entity.gameObject.SetActive(false);
            entity.transform.SetParent(_container);
        }

        protected string GetEntityType(SceneEntity entity)
        {
            return Regex.Replace(entity.name, @"\s*\(\d+\)$", "").Trim();
        }
    }
}
