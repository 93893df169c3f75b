using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Settings asset that reads and writes its values through a data storage.
    /// </summary>
    public abstract class YuCoGameSettingsBlackboardBaseSo : ScriptableObject
    {
        public abstract void LoadBlackboard(IYuCoDataStorage dataStorage);

        public abstract void SaveBlackboard(IYuCoDataStorage dataStorage);
    }
}
