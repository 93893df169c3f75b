// Replacement of the Atomic.Entities interfaces: only what the game calls.
using System;

namespace Atomic.Entities
{
    /// <summary>
    /// Object made of keyed values (one slot per int key, read by cast), int tags, lifecycle
    /// callbacks and behaviours. The in parameters also take ref arguments.
    /// </summary>
    public interface IEntity
    {
        string Name { get; }

        /// <summary>
        /// Reference into the slot of a present key: writing through it changes the stored value.
        /// </summary>
        ref T GetValueUnsafe<T>(int key);

        bool TryGetValueUnsafe<T>(int key, out T value);

        /// <summary>
        /// Stores value under a new key; false (nothing changed) when the key is present.
        /// </summary>
        bool AddValue<T>(int key, in T value);

        void SetValue<T>(int key, in T value);
        bool HasValue(int key);
        bool DelValue(int key);

        bool HasTag(in int key);
        bool AddTag(in int key);
        bool DelTag(in int key);

        void WhenInit(Action action);
        void WhenEnable(Action action);
        void WhenDisable(Action action);
        void WhenUpdate(Action<float> action);
        void WhenFixedUpdate(Action<float> action);
        void WhenLateUpdate(Action<float> action);
        void WhenDispose(Action action);

        /// <summary>
        /// Drives the lifecycle interfaces the behaviour implements.
        /// </summary>
        void AddBehaviour(in IEntityBehaviour behaviour);
    }

    #region Behaviours

    /// <summary>
    /// Marker of the objects that IEntity.AddBehaviour takes.
    /// </summary>
    public interface IEntityBehaviour
    {
    }

    public interface IEntityInit : IEntityBehaviour
    {
        void Init(in IEntity entity);
    }

    public interface IEntityEnable : IEntityBehaviour
    {
        void Enable(in IEntity entity);
    }

    public interface IEntityDisable : IEntityBehaviour
    {
        void Disable(in IEntity entity);
    }

    public interface IEntityDispose : IEntityBehaviour
    {
        void Dispose(in IEntity entity);
    }

    public interface IEntityUpdate : IEntityBehaviour
    {
        void OnUpdate(in IEntity entity, in float deltaTime);
    }

    public interface IEntityFixedUpdate : IEntityBehaviour
    {
        void OnFixedUpdate(in IEntity entity, in float deltaTime);
    }

    public interface IEntityLateUpdate : IEntityBehaviour
    {
        void OnLateUpdate(in IEntity entity, in float deltaTime);
    }

    /// <summary>
    /// Gizmo hook; called by the game itself, not by the entity.
    /// </summary>
    public interface IEntityGizmos : IEntityBehaviour
    {
        void OnGizmosDraw(in IEntity entity);
    }

    #endregion

    #region Installers and pools

    /// <summary>
    /// Adds values, tags, callbacks and behaviours to an entity.
    /// </summary>
    public interface IEntityInstaller
    {
        void Install(IEntity entity);
    }

    public interface IEntityInstaller<TEntity>
    {
        void Install(TEntity entity);
    }

    /// <summary>
    /// Reusable entities: Init pre-creates, Rent activates, Return deactivates.
    /// </summary>
    public interface IEntityPool
    {
        void Init(int count);
        IEntity Rent();
        void Return(IEntity entity);
    }

    /// <summary>
    /// Type of the game context's entity pool slot, which nothing fills.
    /// </summary>
    public interface IGenericSceneEntityPool
    {
    }

    #endregion
}
