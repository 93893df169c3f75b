using System.IO;
using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Kept across scenes; loads blackboardBaseSo from the settings file under
    /// Application.persistentDataPath on wake, and writes it back on SaveGameSettings.
    /// </summary>
    public class YuCoGameSettings : YuCoSingletonDontDestroyOnLoad<YuCoGameSettings>
    {
        public const string FileName = "GameSettings.txt";

        public YuCoGameSettingsBlackboardBaseSo blackboardBaseSo;

        private YuCoFileDataStorage _dataStorage;

        protected override void AwakeOnce()
        {
            base.AwakeOnce();
            _dataStorage = new YuCoFileDataStorage(Path.Combine(Application.persistentDataPath, FileName));
            blackboardBaseSo.LoadBlackboard(_dataStorage);
        }

        public void SaveGameSettings()
        {
            blackboardBaseSo.SaveBlackboard(_dataStorage);
            _dataStorage.Save();
        }
    }
}
