namespace Modules.BehaviourTree
{
    /// <summary>
    /// A behaviour-tree node, ticked once per update.
    /// </summary>
    public interface IBehaviourNode
    {
        BehaviourResult Run(float deltaTime);
    }
}
