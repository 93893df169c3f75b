using Atomic.Contexts;

namespace AtomicCommon
{
    /// <summary>
    /// The camera context, as its API and installers see it.
    /// </summary>
    public interface IAtCoCameraContext : IContext
    {
    }
}
