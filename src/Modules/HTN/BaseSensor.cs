/*
 * Adapts a delegate into a sensor: each WriteState call passes the agent's world state to the
 * stored action.
 */
using System;

namespace Modules.HTN
{
    public sealed class BaseSensor : ISensor
    {
        readonly Action<WorldState> _writeState;

        public BaseSensor(in Action<WorldState> writeState)
        {
            _writeState = writeState;
        }

        public void WriteState(WorldState worldState)
        {
            _writeState(worldState);
        }
    }
}
