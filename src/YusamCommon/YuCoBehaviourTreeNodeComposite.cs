namespace YusamCommon
{
    /// <summary>
    /// Runs its children in order from the first on every tick, moving on while they return the
    /// pass result; the first other result is returned. A child left running last tick that is
    /// not reached again is aborted.
    /// </summary>
    public abstract class YuCoBehaviourTreeNodeComposite : IYuCoBehaviourTreeNode
    {
        private readonly IYuCoBehaviourTreeNode[] _nodes;
        private readonly YuCoBehaviourTreeResultEnum _pass;
        private int _running = -1;

        protected YuCoBehaviourTreeNodeComposite(IYuCoBehaviourTreeNode[] nodes, YuCoBehaviourTreeResultEnum pass)
        {
            _nodes = nodes;
            _pass = pass;
        }

        public YuCoBehaviourTreeResultEnum Run(float deltaTime)
        {
            for (int i = 0; i < _nodes.Length; i++)
            {
                var result = _nodes[i].Run(deltaTime);
                if (result != _pass)
                {
                    SetRunning(i, result == YuCoBehaviourTreeResultEnum.Running ? i : -1);
                    return result;
                }
            }

            SetRunning(_nodes.Length, -1);
            return _pass;
        }

        public void Abort()
        {
            SetRunning(-1, -1);
        }

        /// <summary>
        /// Aborts the child running since last tick if this tick stopped before it (index above
        /// reached), then remembers the new running child.
        /// </summary>
        private void SetRunning(int reached, int running)
        {
            if (_running > reached)
            {
                _nodes[_running].Abort();
            }

            _running = running;
        }
    }
}
