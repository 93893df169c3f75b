/*
 * Vertical sync options: none, every blank, or every second blank.
 */
namespace Runtime.Services
{
    public enum VSyncMode
    {
        NoSync,
        EveryVBlank,
        EverySecondVBlank
    }
}
