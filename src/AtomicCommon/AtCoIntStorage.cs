/*
 * Keeps an integer count between zero and a serialized capacity and raises events when it changes.
 * Add, Reduce, Extract and Clear each update current, then fire an event for their own kind
 * carrying the amount moved, plus the general OnStateChanged; the query methods only read the two
 * fields.
 */
using System;
using UnityEngine;

namespace AtomicCommon
{
    [Serializable]
    public sealed class AtCoIntStorage
    {
        [SerializeField] private int capacity;
        [SerializeField] private int current;

        public event Action OnStateChanged;
        public event Action<int> OnAdded;
        public event Action<int> OnReduced;
        public event Action<int> OnExtracted;
        public event Action<int> OnCleared;

        public int Current => current;
        public int FreeSlots => capacity - current;

        // Check for free slot in storge and determine that range is free to fill
        public bool CanAdd(int range) => current + range <= capacity;

        /// <summary>
        /// Refuses only when already full; otherwise clamps to capacity and reports the amount
        /// actually added, so capacity 10, current 8, Add(5) leaves 10, fires OnAdded(2) and
        /// returns true.
        /// </summary>
        public bool Add(int range)
        {
            var previous = current;
            if (previous == capacity)
            {
                return false;
            }

            current = Mathf.Min(capacity, previous + range);
            OnAdded?.Invoke(current - previous);
            OnStateChanged?.Invoke();
            return true;
        }

        /// <summary>
        /// All-or-nothing: a reduction that would go below zero changes nothing; here
        /// OnStateChanged fires before OnReduced, the reverse of the order in Add.
        /// </summary>
        public bool Reduce(int range)
        {
            if (current - range < 0)
            {
                return false;
            }
            
            current -= range;
            OnStateChanged?.Invoke();
            OnReduced?.Invoke(range);
            return true;
        }

        /// <summary>
        /// Extract and Clear both empty the storage and raise no events when it was already empty;
        /// Extract hands the old amount back, Clear only reports it through OnCleared.
        /// </summary>
        public int Extract()
        {
            var held = current;
            current = 0;

            if (held > 0)
            {
                OnExtracted?.Invoke(held);
                OnStateChanged?.Invoke();
            }
            
            return held;
        }

        public void Clear()
        {
            var held = current;
            current = 0;

            if (held > 0)
            {
                OnCleared?.Invoke(held);
                OnStateChanged?.Invoke();
            }
        }

        public bool IsFull() => current == capacity;
        public bool IsNotFull() => current < capacity;

        public bool IsNotEmpty() => current > 0;
        public bool IsEmpty() => current == 0;
    }
}
