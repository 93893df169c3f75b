namespace Modules.HTN
{
    /// <summary>
    /// センサのインターフェース
    /// </summary>
    public interface ISensor
    {
        /// <summary>
        /// 状態の書き込み
        /// </summary>
        void WriteState(WorldState worldState);
    }
}
