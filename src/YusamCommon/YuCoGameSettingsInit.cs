using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Applies the game settings at Start (through Reset); subclasses say what applying means.
    /// </summary>
    public class YuCoGameSettingsInit : MonoBehaviour
    {
        protected virtual void Start()
        {
            Reset();
        }

        /// <summary>
        /// Pushes the settings into the running game.
        /// </summary>
        protected virtual void Reset()
        {
        }

        public virtual void SaveGameSettings()
        {
            YuCoGameSettings.Instance.SaveGameSettings();
        }
    }
}
