/*
 * Keeps one world state that is rebuilt from a list of sensors, and runs a task tree against a
 * copy of it to fill a caller-supplied plan array. Decide first resyncs unless told not to. It
 * then hands a clone to the root task, or to a task passed in, starting at plan index 0. The
 * returned size is therefore the number of operator names at the start of plan. The nested Builder
 * collects the domain, sensors and sync flag and passes them to the constructor.
 */
using System;
using System.Collections.Generic;

namespace Modules.HTN
{
    /// <summary>
    /// HTNを使った思考用のエージェント
    /// </summary>
    public sealed class HTNAgent
    {
        readonly ITask _rootTask;

        readonly List<ISensor> _sensors;
        readonly WorldState _worldState;

        /// <summary>
        /// HTNを使った思考用のエージェント
        /// </summary>
        public HTNAgent(in ITask rootTask, in IEnumerable<ISensor> sensors = null, in bool syncWorldState = true)
        {
            _rootTask = rootTask ?? throw new ArgumentNullException(nameof(rootTask));
            _worldState = new WorldState();
            // The sensors are copied into a new list, so later changes to the caller's collection
            // do not reach the agent. Null or repeated entries are copied as given, without the
            // checks AddSensor makes.
            _sensors = sensors != null ? new List<ISensor>(sensors) : new List<ISensor>();
            if (syncWorldState)
            {
                // Syncing here needs the sensor list already built, which is why it comes after
                // the list is assigned.
                SyncWorldState();
            }
        }

        /// <summary>
        /// 思考を行う
        /// </summary>
        public bool Decide(in string[] plan, out int size, in bool syncWorldState = true)
        {
            if (syncWorldState)
            {
                SyncWorldState();
            }

            // The root task plans on a copy, as the overload below does, so its effects never
            // reach the agent's sensed state.
            return _rootTask.Decide(_worldState.Clone(), plan, 0, out size);
        }

        /// <summary>
        /// 思考を行う
        /// </summary>
        public bool Decide(in ITask domain, in string[] plan, out int size, in bool syncWorldState = true)
        {
            if (syncWorldState)
            {
                SyncWorldState();
            }

            // The given domain replaces the root task for this call only; nothing is stored.
            return domain.Decide(_worldState.Clone(), plan, 0, out size);
        }

        /// <summary>
        /// センサーの一覧を取得します
        /// </summary>
        public IReadOnlyList<ISensor> GetSensors()
        {
            // Returns the live list behind a read-only type, so it reflects later Add, Remove and
            // Clear calls.
            return _sensors;
        }

        /// <summary>
        /// センサーを追加します
        /// </summary>
        public bool AddSensor(in ISensor sensor)
        {
            if (sensor == null)
            {
                throw new ArgumentNullException(nameof(sensor));
            }

            // A sensor already in the list, by its Equals, is refused with false. A sensor added
            // this way therefore writes at most once per sync.
            if (_sensors.Contains(sensor))
            {
                return false;
            }

            _sensors.Add(sensor);
            return true;
        }

        /// <summary>
        /// センサーを削除します
        /// </summary>
        public bool RemoveSensor(in ISensor sensor)
        {
            // Null returns false rather than throwing, unlike AddSensor.
            return sensor != null && _sensors.Remove(sensor);
        }

        /// <summary>
        /// センサーが含まれているかどうか
        /// </summary>
        public bool ContainsSensor(in ISensor sensor)
        {
            return sensor != null && _sensors.Contains(sensor);
        }

        /// <summary>
        /// センサーをクリアします
        /// </summary>
        public void ClearSensors()
        {
            _sensors.Clear();
        }

        /// <summary>
        /// ワールドステートを取得します
        /// </summary>
        public IReadOnlyWorldState GetWorldState()
        {
            // The same instance is returned each time, so its contents change at the next sync,
            // which clears it first.
            return _worldState;
        }

        /// <summary>
        /// ワールドを更新します
        /// </summary>
        public void SyncWorldState()
        {
            // Clearing first drops keys from earlier syncs that no sensor writes now. Sensors run
            // in list order, so one that sets a key an earlier sensor set replaces its value.
            _worldState.Clear();
            for (int i = 0, n = _sensors.Count; i < n; i++)
            {
                _sensors[i].WriteState(_worldState);
            }
        }

        /// <summary>
        /// ビルダー
        /// </summary>
        public sealed class Builder
        {
            readonly List<ISensor> _sensors = new List<ISensor>();

            ITask _domain;

            bool _syncWorldState = true;

            /// <summary>
            /// ドメインを設定
            /// </summary>
            public Builder SetDomain(ITask domain)
            {
                _domain = domain;
                return this;
            }

            /// <summary>
            /// センサーを追加
            /// </summary>
            public Builder AddSensor(ISensor sensor)
            {
                _sensors.Add(sensor);
                return this;
            }

            /// <summary>
            /// センサーを追加
            /// </summary>
            public Builder AddSensors(params ISensor[] sensors)
            {
                _sensors.AddRange(sensors);
                return this;
            }

            /// <summary>
            /// ワールドステートの同期設定
            /// </summary>
            public Builder SetSyncWorldState(bool sync)
            {
                _syncWorldState = sync;
                return this;
            }

            /// <summary>
            /// ビルド処理
            /// </summary>
            public HTNAgent Build()
            {
                // Only the domain is required. With no sensors, the agent's world state stays
                // empty.
                if (_domain == null)
                {
                    throw new InvalidOperationException("Domain is required.");
                }

                // The constructor copies the builder's list, so adding sensors to the builder
                // after Build does not change the built agent.
                return new HTNAgent(_domain, _sensors, _syncWorldState);
            }
        }
    }
}
