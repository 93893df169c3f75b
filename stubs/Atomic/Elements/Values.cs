// Replacement of Atomic.Elements values, variables and expressions: only what the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Atomic.Elements
{
    /// <summary>
    /// Read-only value source; Invoke reads it like a function.
    /// </summary>
    public interface IValue<T>
    {
        T Value { get; }
        T Invoke();
    }

    /// <summary>
    /// Read/write value that tells its subscribers of every set.
    /// </summary>
    public interface IReactiveVariable<T> : IValue<T>
    {
        new T Value { get; set; }
        void Subscribe(Action<T> action);
    }

    /// <summary>
    /// Variable whose setter calls the subscribers, in subscription order, with the new value.
    /// Subscribing does not call the new subscriber.
    /// </summary>
    [Serializable]
    public class ReactiveVariable<T> : IReactiveVariable<T>
    {
        [SerializeField] private T _value;
        private Action<T> _subscribers;

        public ReactiveVariable()
        {
        }

        public ReactiveVariable(T value)
        {
            _value = value;
        }

        public T Value
        {
            get => _value;
            set
            {
                _value = value;
                _subscribers?.Invoke(value);
            }
        }

        public T Invoke() => _value;

        public void Subscribe(Action<T> action) => _subscribers += action;

        public static implicit operator ReactiveVariable<T>(T value) => new ReactiveVariable<T>(value);
    }

    [Serializable]
    public class ReactiveInt : ReactiveVariable<int>
    {
        public ReactiveInt(int value) : base(value)
        {
        }
    }

    [Serializable]
    public class ReactiveBool : ReactiveVariable<bool>
    {
        public ReactiveBool(bool value) : base(value)
        {
        }
    }

    [Serializable]
    public class ReactiveFloat : ReactiveVariable<float>
    {
    }

    [Serializable]
    public class ReactiveVector3 : ReactiveVariable<Vector3>
    {
        public ReactiveVector3(Vector3 value) : base(value)
        {
        }
    }

    /// <summary>
    /// Constant set in the Inspector.
    /// </summary>
    [Serializable]
    public class Const<T> : IValue<T>
    {
        [SerializeField] private T _value;

        public T Value => _value;

        public T Invoke() => _value;
    }

    /// <summary>
    /// Value computed by its delegate on every read.
    /// </summary>
    public class BaseFunction<T> : IValue<T>
    {
        private readonly Func<T> _function;

        public BaseFunction(Func<T> function)
        {
            _function = function;
        }

        public T Value => _function();

        public T Invoke() => _function();
    }

    /// <summary>
    /// Condition built from terms; Remove takes out the very instance that was appended.
    /// </summary>
    public interface IExpression<T> : IValue<T>
    {
        void Append(IValue<T> member);
        bool Remove(IValue<T> member);
    }

    /// <summary>
    /// True when every term is true, so true when it has no terms.
    /// </summary>
    [Serializable]
    public class AndExpression : IExpression<bool>
    {
        private readonly List<IValue<bool>> _members = new List<IValue<bool>>();

        public bool Value => Invoke();

        public bool Invoke() => _members.TrueForAll(member => member.Value);

        public void Append(IValue<bool> member) => _members.Add(member);

        public bool Remove(IValue<bool> member) => _members.Remove(member);
    }
}
