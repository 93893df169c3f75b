/*
 * Plans a task that repeats by choosing one of several alternative methods until its result
 * predicate holds. Each round tries the methods in order, each on a fresh copy of the simulation.
 * It keeps the plan entries of the first method that succeeds, then applies this task's own effect
 * to the real simulation. Only that effect carries into later rounds and later tasks.
 */
using System;

namespace Modules.HTN
{
    /// <summary>
    /// 条件付きタスク
    /// </summary>
    public sealed class CompoundTask : ITask
    {
        readonly ITask[] _methods;

        readonly Predicate<WorldState> _available;
        readonly Predicate<WorldState> _result;
        readonly Predicate<WorldState> _condition;
        readonly Action<WorldState> _effect;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompoundTask(in Predicate<WorldState> available, in Predicate<WorldState> condition, in Action<WorldState> effect, in Predicate<WorldState> result, params ITask[] methods)
        {
            _available = available ?? throw new ArgumentNullException(nameof(available));
            _result = result ?? throw new ArgumentNullException(nameof(result));
            _condition = condition ?? throw new ArgumentNullException(nameof(condition));
            _effect = effect ?? throw new ArgumentNullException(nameof(effect));
            _methods = methods ?? throw new ArgumentNullException(nameof(methods));
        }

        /// <inheritdoc/>
        bool ITask.Decide(in WorldState simulation, in string[] plan, in int index, out int size)
        {
            return Decide(simulation, plan, index, out size);
        }

        /// <inheritdoc cref="ITask.Decide"/>
        public bool Decide(in WorldState simulation, in string[] plan, in int index, out int size)
        {
            // Entries are counted from index. A false return after some rounds leaves size at the
            // count already written.
            size = 0;
            if (!_available(simulation))
            {
                return false;
            }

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

                // Each round appends after the entries written so far. With index 2 and a first
                // round adding 3, the next round's method writes from 5.
                if (FindSatisfiedMethod(simulation, plan, index + size, out int added) == false)
                {
                    return false;
                }

                size += added;
                // The effect runs only after a method succeeds, and it changes the simulation
                // itself, so the next round's result and condition checks see it.
                _effect(simulation);
            }
        }

        /// <summary>
        /// 成立するメソッドを探す
        /// </summary>
        bool FindSatisfiedMethod(in WorldState worldState, in string[] plan, in int index, out int size)
        {
            // Methods are tried in array order and the first success wins. Each gets its own
            // clone, so a failed method's changes to state are dropped. The entries it wrote into
            // plan from index stay until the next try writes over them.
            for (int i = 0, n = _methods.Length; i < n; i++)
            {
                ITask task = _methods[i];
                WorldState copy = worldState.Clone();
                if (task.Decide(copy, plan, index, out size))
                {
                    return true;
                }
            }

            size = 0;
            return false;
        }
    }
}
