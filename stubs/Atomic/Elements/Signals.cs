// Replacement of Atomic.Elements events, actions and requests: only what the game calls.
using System;

namespace Atomic.Elements
{
    #region Events

    /// <summary>
    /// Multicast signal: Invoke calls every subscriber in subscription order.
    /// </summary>
    public interface IEvent
    {
        void Subscribe(Action action);
        void Invoke();
    }

    public interface IEvent<T>
    {
        void Subscribe(Action<T> action);
        void Invoke(T arg);
    }

    public interface IEvent<T1, T2>
    {
        void Subscribe(Action<T1, T2> action);
        void Invoke(T1 arg1, T2 arg2);
    }

    public class BaseEvent : IEvent
    {
        private Action _subscribers;

        public void Subscribe(Action action) => _subscribers += action;

        public void Invoke() => _subscribers?.Invoke();
    }

    public class BaseEvent<T> : IEvent<T>
    {
        private Action<T> _subscribers;

        public void Subscribe(Action<T> action) => _subscribers += action;

        public void Invoke(T arg) => _subscribers?.Invoke(arg);
    }

    public class BaseEvent<T1, T2> : IEvent<T1, T2>
    {
        private Action<T1, T2> _subscribers;

        public void Subscribe(Action<T1, T2> action) => _subscribers += action;

        public void Invoke(T1 arg1, T2 arg2) => _subscribers?.Invoke(arg1, arg2);
    }

    #endregion

    #region Actions

    /// <summary>
    /// Command that runs the delegate it wraps.
    /// </summary>
    public interface IAction
    {
        void Invoke();
    }

    public interface IAction<T>
    {
        void Invoke(T arg);
    }

    public interface IAction<T1, T2>
    {
        void Invoke(T1 arg1, T2 arg2);
    }

    public class BaseAction : IAction
    {
        private readonly Action _action;

        public BaseAction(Action action)
        {
            _action = action;
        }

        public void Invoke() => _action();
    }

    public class BaseAction<T> : IAction<T>
    {
        private readonly Action<T> _action;

        public BaseAction(Action<T> action)
        {
            _action = action;
        }

        public void Invoke(T arg) => _action(arg);
    }

    public class BaseAction<T1, T2> : IAction<T1, T2>
    {
        private readonly Action<T1, T2> _action;

        public BaseAction(Action<T1, T2> action)
        {
            _action = action;
        }

        public void Invoke(T1 arg1, T2 arg2) => _action(arg1, arg2);
    }

    #endregion

    #region Requests

    /// <summary>
    /// Pending flag: Invoke raises it, Consume reports it and clears it.
    /// </summary>
    public interface IRequest
    {
        void Invoke();
        bool Consume();
    }

    /// <summary>
    /// Pending value: Invoke stores it (a later Invoke overwrites it), Consume hands it out once.
    /// The ref form of Consume is EntityExtensions.Consume.
    /// </summary>
    public interface IRequest<T>
    {
        void Invoke(T arg);
        bool Consume(out T arg);
    }

    [Serializable]
    public class BaseRequest : IRequest
    {
        private bool _pending;

        public void Invoke() => _pending = true;

        public bool Consume()
        {
            bool pending = _pending;
            _pending = false;
            return pending;
        }
    }

    public class BaseRequest<T> : IRequest<T>
    {
        private bool _pending;
        private T _value;

        public void Invoke(T arg)
        {
            _value = arg;
            _pending = true;
        }

        /// <summary>
        /// Gives the pending value, or default when none is pending.
        /// </summary>
        public bool Consume(out T arg)
        {
            bool pending = _pending;
            arg = pending ? _value : default;
            _pending = false;
            return pending;
        }
    }

    #endregion
}
