namespace YusamCommon
{
    /// <summary>
    /// Leaf with a lifetime: OnEnter on the first Run, OnUpdate every Run, OnExit when it returns
    /// Success or Failure; Abort while running calls OnAbort, then OnExit.
    /// </summary>
    public abstract class YuCoBehaviourTreeNodeAbstract : IYuCoBehaviourTreeNode
    {
        private bool _isRunning;

        public YuCoBehaviourTreeResultEnum Run(float deltaTime)
        {
            if (!_isRunning)
            {
                _isRunning = true;
                OnEnter();
            }

            var result = OnUpdate(deltaTime);
            if (result != YuCoBehaviourTreeResultEnum.Running)
            {
                _isRunning = false;
                OnExit();
            }

            return result;
        }

        public void Abort()
        {
            if (!_isRunning)
            {
                return;
            }

            _isRunning = false;
            OnAbort();
            OnExit();
        }

        protected abstract void OnEnter();

        protected abstract YuCoBehaviourTreeResultEnum OnUpdate(float deltaTime);

        protected abstract void OnExit();

        protected abstract void OnAbort();
    }
}
