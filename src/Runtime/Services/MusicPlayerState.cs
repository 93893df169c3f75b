/*
 * Music player states: idle, playing, fading in or out, and halted.
 */
namespace Runtime.Services
{
    public enum MusicPlayerState
    {
        Idle,
        Playing,
        FadeIn,
        FadeOut,
        Halt
    }
}
