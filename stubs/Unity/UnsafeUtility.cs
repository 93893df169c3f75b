// Stand-in of Unity's Unity.Collections.LowLevel.Unsafe.UnsafeUtility (not the engine):
// only the raw reinterpretation the HTN world state calls.
namespace Unity.Collections.LowLevel.Unsafe
{
    public static class UnsafeUtility
    {
        /// <summary>Reinterprets a reference to TFrom as a reference to TTo.</summary>
        public static ref TTo As<TFrom, TTo>(ref TFrom from)
        {
            return ref System.Runtime.CompilerServices.Unsafe.As<TFrom, TTo>(ref from);
        }
    }
}
