/*
 * Two modes for the frames-per-second counter: disabled or enabled.
 */
namespace Runtime.Services
{
    public enum FPSCounterMode
    {
        Disabled,
        Enabled
    }
}
