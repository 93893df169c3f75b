// Replacement of the Atomic.Contexts interfaces: only what the game calls.
using System;

namespace Atomic.Contexts
{
    /// <summary>
    /// Shared store of keyed values (one slot per int key, read by cast) with lifecycle callbacks
    /// and controllers.
    /// </summary>
    public interface IContext
    {
        /// <summary>
        /// Throws when the key is absent.
        /// </summary>
        T GetValue<T>(int key);

        object GetValue(int key);
        bool TryGetValue<T>(int key, out T value);

        /// <summary>
        /// Stores value under a new key; false (nothing changed) when the key is present.
        /// </summary>
        bool AddValue<T>(int key, T value);

        void SetValue<T>(int key, T value);
        bool HasValue(int key);
        bool DelValue(int key);

        void WhenInit(Action action);
        void WhenUpdate(Action<float> action);
        void WhenLateUpdate(Action<float> action);
        void WhenDispose(Action action);

        /// <summary>
        /// Drives the controller interfaces the controller implements.
        /// </summary>
        void AddController(IContextController controller);
    }

    /// <summary>
    /// Plain sub-installer that the game's installers call themselves.
    /// </summary>
    public interface IContextInstaller<T>
    {
        void Install(T context);
    }

    #region Controllers

    /// <summary>
    /// Base of the controller interfaces; its internal members route the context's untyped calls
    /// to the typed members of the interfaces below.
    /// </summary>
    public interface IContextController
    {
        internal void InitAny(IContext context)
        {
        }

        internal void UpdateAny(IContext context, float deltaTime)
        {
        }

        internal void LateUpdateAny(IContext context, float deltaTime)
        {
        }
    }

    public interface IContextInit<T> : IContextController
    {
        void Init(T context);

        void IContextController.InitAny(IContext context) => Init((T)context);
    }

    public interface IContextUpdate<T> : IContextController
    {
        void OnUpdate(T context, float deltaTime);

        void IContextController.UpdateAny(IContext context, float deltaTime) => OnUpdate((T)context, deltaTime);
    }

    public interface IContextLateUpdate : IContextController
    {
        void OnLateUpdate(IContext context, float deltaTime);

        void IContextController.LateUpdateAny(IContext context, float deltaTime) => OnLateUpdate(context, deltaTime);
    }

    #endregion
}
