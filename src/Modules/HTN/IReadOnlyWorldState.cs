using System.Collections;
using System.Collections.Generic;

namespace Modules.HTN
{
    /// <summary>
    /// 読み取り専用の世界状態
    /// </summary>
    public interface IReadOnlyWorldState : IEnumerable<KeyValuePair<string, int>>
    {
        /// <summary>
        /// インデクサによる状態取得
        /// </summary>
        int this[in string key] { get; }

        /// <summary>
        /// キーを含んでいるか
        /// </summary>
        bool Has(in string key);

        /// <summary>
        /// 値を取得
        /// </summary>
        int Get(in string key);

        /// <summary>
        /// 値を取得
        /// </summary>
        T Get<T>(in string key) where T : unmanaged;

        /// <summary>
        /// 値を取得
        /// </summary>
        bool TryGet(in string key, out int value);

        /// <summary>
        /// 値を取得
        /// </summary>
        bool TryGet<T>(in string key, out T value) where T : unmanaged;

        /// <summary>
        /// 値を判定
        /// </summary>
        bool Equals(in string key, int expected);

        /// <summary>
        /// 値を判定
        /// </summary>
        bool Equals<T>(in string key, T expected) where T : unmanaged;
    }
}
