namespace Modules.HTN
{
    /// <summary>
    /// タスクのインターフェース
    /// </summary>
    public interface ITask
    {
        /// <summary>
        /// プランを構築。成立しなかった場合は false を返す。
        /// </summary>
        bool Decide(in WorldState simulation, in string[] plan, in int index, out int size);
    }
}
