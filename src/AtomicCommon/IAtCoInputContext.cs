using Atomic.Contexts;

namespace AtomicCommon
{
    /// <summary>
    /// The input context, as its API and installers see it.
    /// </summary>
    public interface IAtCoInputContext : IContext
    {
    }
}
