namespace Modules.BehaviourTree
{
    /// <summary>
    /// Result of one tick of a behaviour node.
    /// </summary>
    public enum BehaviourResult
    {
        Success,
        Failure,
        Running,
        /// <summary>
        /// The node gives up and is left.
        /// </summary>
        Exit
    }
}
