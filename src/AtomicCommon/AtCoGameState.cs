/*
 * Five game phases: intro, playing, pause, complete and fail.
 */
namespace AtomicCommon
{
    public enum AtCoGameState
    {
        GameIntro,
        GamePlaying,
        GamePause,
        GameComplete,
        GameFail
    }
}
