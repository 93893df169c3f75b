// Replacement of the Atomic.Entities scene entity proxy: only what the game calls.
using System;
using UnityEngine;

namespace Atomic.Entities
{
    /// <summary>
    /// Entity stand-in on a child GameObject (a visual, an animator): every member forwards to
    /// the source entity, so lookups on the child reach the same data.
    /// </summary>
    public class SceneEntityProxy : MonoBehaviour, IEntity
    {
        /// <summary>
        /// The entity forwarded to; the game reads and writes it directly.
        /// </summary>
        public SceneEntity _source;

        public string Name => _source.Name;

        public ref T GetValueUnsafe<T>(int key) => ref _source.GetValueUnsafe<T>(key);

        public bool TryGetValueUnsafe<T>(int key, out T value) => _source.TryGetValueUnsafe(key, out value);

        public bool AddValue<T>(int key, in T value) => _source.AddValue(key, value);

        public void SetValue<T>(int key, in T value) => _source.SetValue(key, value);

        public bool HasValue(int key) => _source.HasValue(key);

        public bool DelValue(int key) => _source.DelValue(key);

        public bool HasTag(in int key) => _source.HasTag(key);

        public bool AddTag(in int key) => _source.AddTag(key);

        public bool DelTag(in int key) => _source.DelTag(key);

        public void WhenInit(Action action) => _source.WhenInit(action);

        public void WhenEnable(Action action) => _source.WhenEnable(action);

        public void WhenDisable(Action action) => _source.WhenDisable(action);

        public void WhenUpdate(Action<float> action) => _source.WhenUpdate(action);

        public void WhenFixedUpdate(Action<float> action) => _source.WhenFixedUpdate(action);

        public void WhenLateUpdate(Action<float> action) => _source.WhenLateUpdate(action);

        public void WhenDispose(Action action) => _source.WhenDispose(action);

        public void AddBehaviour(in IEntityBehaviour behaviour) => _source.AddBehaviour(behaviour);
    }
}
