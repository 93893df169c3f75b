// Stand-in of Unity's Input System package (not the package): actions over values the host sets (see Host.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    /// <summary>An action holding a float, Vector2 or button value; while enabled, each actuated value raises performed.</summary>
    public sealed class InputAction
    {
        /// <summary>Every action created, newest last, so the host can find one by name.</summary>
        internal static readonly List<InputAction> _all = new List<InputAction>();

        private object _value;

        public InputAction(string name = null)
        {
            this.name = name;
            _all.Add(this);
        }

        public string name { get; }

        public bool enabled { get; private set; }

        public event Action<CallbackContext> performed;

        public void Enable() => enabled = true;

        public void Disable() => enabled = false;

        public TValue ReadValue<TValue>() where TValue : struct
        {
            return enabled && _value is TValue v ? v : default;
        }

        /// <summary>Actuated to at least the default press point 0.5.</summary>
        public bool IsPressed() => enabled && Magnitude >= 0.5f;

        private float Magnitude => _value switch
        {
            float f => Mathf.Abs(f),
            Vector2 v => v.magnitude,
            _ => 0f
        };

        internal void Set(object value)
        {
            _value = value is bool b ? b ? 1f : 0f : value;
            if (enabled && Magnitude > 0f)
                performed?.Invoke(new CallbackContext());
        }

        public struct CallbackContext
        {
        }
    }

    public class InputSettings : ScriptableObject
    {
        public void SetInternalFeatureFlag(string featureName, bool enabled)
        {
        }
    }

    public static class InputSystem
    {
        public static InputSettings settings { get; } = ScriptableObject.CreateInstance<InputSettings>();
    }
}
