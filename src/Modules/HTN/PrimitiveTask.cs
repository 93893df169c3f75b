/*
 * Emits one operator name into the plan, repeating it until a result predicate holds. Each round
 * checks result, then condition, then writes the operator and applies the effect to the
 * simulation, so later tasks see the changed state.
 */
using System;

namespace Modules.HTN
{
    /// <summary>
    /// プリミティブタスク
    /// </summary>
    public sealed class PrimitiveTask : ITask
    {
        readonly string _operator;

        readonly Predicate<WorldState> _available;
        readonly Predicate<WorldState> _result;
        readonly Predicate<WorldState> _condition;
        readonly Action<WorldState> _effect;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrimitiveTask(in string @operator, in Predicate<WorldState> available, in Predicate<WorldState> condition, in Action<WorldState> effect, in Predicate<WorldState> result)
        {
            _operator = @operator ?? throw new ArgumentNullException(nameof(@operator));
            _available = available ?? throw new ArgumentNullException(nameof(available));
            _result = result ?? throw new ArgumentNullException(nameof(result));
            _condition = condition ?? throw new ArgumentNullException(nameof(condition));
            _effect = effect ?? throw new ArgumentNullException(nameof(effect));
        }

        /// <inheritdoc/>
        bool ITask.Decide(in WorldState simulation, in string[] plan, in int index, out int size)
        {
            return Decide(simulation, plan, index, out size);
        }

        /// <inheritdoc cref="ITask.Decide"/>
        public bool Decide(in WorldState simulation, in string[] plan, in int index, out int size)
        {
            size = 0;
            if (!_available(simulation))
            {
                return false;
            }

            // Example: with result "ammo at least 3", an effect adding 1 and ammo starting at 1,
            // two rounds write the operator at index and index+1 and return size 2. If result
            // already holds, it returns true with size 0.
            while (true)
            {
                if (_result(simulation))
                {
                    return true;
                }
                if (_condition(simulation) == false)
                {
                    return false;
                }

                // The plan array must have room from index on; writing past its end throws
                // IndexOutOfRangeException.
                plan[index + size++] = _operator;
                _effect(simulation);
            }
        }
    }
}
