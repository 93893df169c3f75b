/*
 * Plans an ordered sequence of subtasks that must all succeed, after an availability check. Each
 * subtask runs on the same simulation, so it sees the effects of the ones before it, and it writes
 * its plan entries right after theirs.
 */
using System;

namespace Modules.HTN
{
    public sealed class MethodTask : ITask
    {
        readonly ITask[] _sequence;

        readonly Predicate<WorldState> _available;

        public MethodTask(Predicate<WorldState> available, params ITask[] sequence)
        {
            _sequence = sequence;
            _available = available;
        }

        public MethodTask(params ITask[] sequence)
        {
            _sequence = sequence;
            // With no predicate given, the method is always available.
            _available = _ => true;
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

            // 利用可能か
            if (!_available(simulation))
            {
                return false;
            }

            // 成立していないタスクが含まれていないか
            for (int i = 0, n = _sequence.Length; i < n; i++)
            {
                // The first failing subtask ends the method with false. Entries and state changes
                // made so far are not undone here; CompoundTask hands each method a clone for
                // that. An empty sequence returns true with size 0.
                if (_sequence[i].Decide(simulation, plan, index + size, out int add))
                {
                    size += add;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
    }
}
