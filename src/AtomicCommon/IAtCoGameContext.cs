using Atomic.Contexts;

namespace AtomicCommon
{
    /// <summary>
    /// The game context, as its API and installers see it.
    /// </summary>
    public interface IAtCoGameContext : IContext
    {
    }
}
