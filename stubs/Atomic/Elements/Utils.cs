// Replacement of Atomic.Elements list and cooldown: only what the game calls.
using System.Collections.Generic;

namespace Atomic.Elements
{
    /// <summary>
    /// List of items; nothing in the game subscribes to its changes.
    /// </summary>
    public interface IReactiveList<T> : ICollection<T>
    {
    }

    public class ReactiveList<T> : List<T>, IReactiveList<T>
    {
    }

    /// <summary>
    /// Periodic timer: expired once a whole duration has been ticked away; Reset starts the next.
    /// </summary>
    public class Cooldown
    {
        private readonly float _duration;
        private float _time;

        public Cooldown(float duration)
        {
            _duration = duration;
            _time = duration;
        }

        public void Tick(float deltaTime) => _time -= deltaTime;

        public bool IsExpired() => _time <= 0f;

        public void Reset() => _time = _duration;
    }
}
