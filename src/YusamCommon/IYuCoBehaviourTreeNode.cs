namespace YusamCommon
{
    /// <summary>
    /// A node of a code-built behaviour tree, run once per tick.
    /// </summary>
    public interface IYuCoBehaviourTreeNode
    {
        YuCoBehaviourTreeResultEnum Run(float deltaTime);

        /// <summary>
        /// Stops the node if it is running; no effect otherwise.
        /// </summary>
        void Abort();
    }
}
