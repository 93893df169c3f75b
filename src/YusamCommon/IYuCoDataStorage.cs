namespace YusamCommon
{
    /// <summary>
    /// Named values (float, int, bool, string) kept by a storage.
    /// </summary>
    public interface IYuCoDataStorage
    {
        /// <summary>
        /// The stored value, or defaultValue when the key is absent or unreadable.
        /// </summary>
        T GetParameter<T>(string key, T defaultValue);

        void SetParameter<T>(string key, T value);
    }
}
