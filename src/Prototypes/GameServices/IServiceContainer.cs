namespace Prototypes.GameServices
{
    /// <summary>
    /// Resolves a service by the type it was registered under.
    /// </summary>
    public interface IServiceContainer
    {
        T Get<T>();
    }
}
