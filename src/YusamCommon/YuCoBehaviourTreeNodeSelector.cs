namespace YusamCommon
{
    /// <summary>
    /// Failure when every child fails; stops at the first Success or Running.
    /// </summary>
    public class YuCoBehaviourTreeNodeSelector : YuCoBehaviourTreeNodeComposite
    {
        public YuCoBehaviourTreeNodeSelector(IYuCoBehaviourTreeNode[] nodes)
            : base(nodes, YuCoBehaviourTreeResultEnum.Failure)
        {
        }
    }
}
