namespace YusamCommon
{
    /// <summary>
    /// Success when every child succeeds; stops at the first Failure or Running.
    /// </summary>
    public class YuCoBehaviourTreeNodeSequence : YuCoBehaviourTreeNodeComposite
    {
        public YuCoBehaviourTreeNodeSequence(IYuCoBehaviourTreeNode[] nodes)
            : base(nodes, YuCoBehaviourTreeResultEnum.Success)
        {
        }
    }
}
