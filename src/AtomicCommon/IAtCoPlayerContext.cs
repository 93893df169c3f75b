using Atomic.Contexts;

namespace AtomicCommon
{
    /// <summary>
    /// The player context, as its API and installers see it.
    /// </summary>
    public interface IAtCoPlayerContext : IContext
    {
    }
}
