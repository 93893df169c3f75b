/*
 * Extension methods that read, add, check, remove and replace an entity's progress UI event,
 * stored under the ProgressUiEvent key.
 */
using System.Runtime.CompilerServices;
using Atomic.Entities;
using Atomic.Elements;

namespace AtomicCommon
{
    public static partial class AtCoEntityAPI
    {
        /// <summary>
        /// Returns a reference into the entity's storage, so assigning through it replaces the
        /// stored event.
        /// </summary>
        public static ref IEvent<float> RefProgressUiEvent(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IEvent<float>>(ProgressUiEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetProgressUiEvent(this IEntity obj, out IEvent<float> value)
        {
            return obj.TryGetValueUnsafe(ProgressUiEvent, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddProgressUiEvent(this IEntity obj, IEvent<float> value)
        {
            obj.AddValue(ProgressUiEvent, ref value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasProgressUiEvent(this IEntity obj)
        {
            return obj.HasValue(ProgressUiEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelProgressUiEvent(this IEntity obj)
        {
            return obj.DelValue(ProgressUiEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetProgressUiEvent(this IEntity obj, IEvent<float> value)
        {
            obj.SetValue(ProgressUiEvent, ref value);
        }
    }
}
