using System;

namespace SolbetorCommon
{
    /// <summary>
    /// Pause screen; closing it (e.g. its resume button calling ViewHide) asks the game to resume.
    /// </summary>
    public class YuCoGamePauseViewPresenter : YuCoViewPresenter
    {
        public event Action GameResumeHandler;

        /// <summary>
        /// Raises GameResumeHandler before hiding, so a resume that toggles the view closes it
        /// rather than opening it again.
        /// </summary>
        public override void ViewHide()
        {
            GameResumeHandler?.Invoke();
            base.ViewHide();
        }
    }
}
