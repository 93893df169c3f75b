/*
 * Stores named integer facts in a dictionary that sensors fill and tasks read and change while
 * planning. Values of other types are kept as their raw bits in the int. They are written through
 * ToBits and read back by reinterpreting the int. Clone gives planners an independent copy, and
 * the second part of the class exposes the same reads through the read-only interface.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Modules.HTN
{
    /// <summary>
    /// 世界状態（実装）
    /// </summary>
    public sealed partial class WorldState : IEnumerable<KeyValuePair<string, int>>
    {
        readonly Dictionary<string, int> _properties;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorldState()
        {
            _properties = new Dictionary<string, int>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorldState(IReadOnlyDictionary<string, int> dictionary)
        {
            // The entries are copied into a new dictionary, so the new state and the source share
            // no storage; Clone relies on this.
            _properties = new Dictionary<string, int>(dictionary);
        }

        /// <summary>
        /// インデクサによる取得
        /// </summary>
        public int this[in string key] { get => _properties[key]; set => _properties[key] = value; }

        /// <summary>
        /// キーを含んでいるか
        /// </summary>
        public bool Has(in string key)
        {
            return _properties.ContainsKey(key);
        }

        /// <inheritdoc/>
        public int Get(in string key)
        {
            // A missing key throws KeyNotFoundException; use Has or TryGet where a key may be
            // absent.
            return _properties[key];
        }

        /// <summary>
        /// 値を取得
        /// </summary>
        public T Get<T>(in string key) where T : unmanaged
        {
            int value = _properties[key];
            // The stored int's bits are read back as T, the reverse of what Set<T> stores.
            return Unity.Collections.LowLevel.Unsafe.UnsafeUtility.As<int, T>(ref value);
        }

        /// <summary>
        /// 値を取得
        /// </summary>
        public bool TryGet(in string key, out int value)
        {
            return _properties.TryGetValue(key, out value);
        }

        /// <summary>
        /// 値を取得
        /// </summary>
        public bool TryGet<T>(in string key, out T value) where T : unmanaged
        {
            if (!_properties.TryGetValue(key, out int v))
            {
                // On a missing key, value is T's default and false is returned.
                value = default;
                return false;
            }

            value = Unity.Collections.LowLevel.Unsafe.UnsafeUtility.As<int, T>(ref v);
            return true;
        }

        /// <inheritdoc/>
        public bool Equals(in string key, int expected)
        {
            return _properties[key] == expected;
        }

        /// <summary>
        /// 等しいかどうか
        /// </summary>
        public bool Equals<T>(in string key, T expected) where T : unmanaged
        {
            // Compares bits, not values. A bool true is stored as 1, so Equals(key, true) holds
            // when the stored int is 1. A missing key throws.
            return _properties[key] == ToBits(expected);
        }

        /// <summary>
        /// 値を設定
        /// </summary>
        public void Set(in string key, in int value)
        {
            // Adds the key or replaces its value.
            _properties[key] = value;
        }

        /// <summary>
        /// 値を設定
        /// </summary>
        public void Set<T>(in string key, T value)
        {
            // A typed value is stored as its bits, so it can be read back with Get<T> or tested
            // with Equals<T> of the same type.
            _properties[key] = ToBits(value);
        }

        /// <summary>
        /// T's bits as an int: a T narrower than four bytes fills the low bytes and the rest stay
        /// zero, so no bytes beyond the value are read.
        /// </summary>
        static int ToBits<T>(T value)
        {
            // Starting from zero keeps the unused high bytes cleared, so a one-byte true becomes
            // exactly 1. Types wider than four bytes keep only their first four bytes.
            int bits = 0;
            Unsafe.CopyBlockUnaligned(ref Unsafe.As<int, byte>(ref bits), ref Unsafe.As<T, byte>(ref value),
                (uint)Math.Min(Unsafe.SizeOf<T>(), sizeof(int)));
            return bits;
        }

        /// <summary>
        /// クリア
        /// </summary>
        public void Clear()
        {
            // Called before each sensor sync so that keys from the previous sync do not survive.
            _properties.Clear();
        }

        /// <summary>
        /// 列挙子を返す
        /// </summary>
        public IEnumerator<KeyValuePair<string, int>> GetEnumerator()
        {
            // Enumeration follows the dictionary's order, which is not sorted.
            return _properties.GetEnumerator();
        }

        /// <summary>
        /// 列挙子を返す
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _properties.GetEnumerator();
        }

        /// <summary>
        /// 複製する
        /// </summary>
        public WorldState Clone()
        {
            // Copies every key and value, so planning on the clone leaves this state unchanged.
            return new WorldState(_properties);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Each entry prints in KeyValuePair's form, giving text such as [hp, 10],[ammo, 3].
            return string.Join(',', _properties);
        }
    }

    /// <summary>
    /// 世界状態（実装）
    /// </summary>
    public sealed partial class WorldState : IReadOnlyWorldState
    {
        /// <inheritdoc/>
        bool IReadOnlyWorldState.Has(in string key)
        {
            // Each explicit member forwards to the public method with the same parameters. The
            // read-only view therefore reads the same dictionary and throws the same exceptions on
            // missing keys.
            return Has(key);
        }

        /// <inheritdoc/>
        int IReadOnlyWorldState.Get(in string key)
        {
            return Get(key);
        }

        /// <inheritdoc/>
        T IReadOnlyWorldState.Get<T>(in string key)
        {
            return Get<T>(key);
        }

        /// <inheritdoc/>
        bool IReadOnlyWorldState.TryGet(in string key, out int value)
        {
            return TryGet(key, out value);
        }

        /// <inheritdoc/>
        bool IReadOnlyWorldState.TryGet<T>(in string key, out T value)
        {
            return TryGet(key, out value);
        }

        /// <inheritdoc/>
        bool IReadOnlyWorldState.Equals(in string key, int expected)
        {
            return Equals(key, expected);
        }

        /// <inheritdoc/>
        bool IReadOnlyWorldState.Equals<T>(in string key, T expected)
        {
            return Equals(key, expected);
        }
    }
}
