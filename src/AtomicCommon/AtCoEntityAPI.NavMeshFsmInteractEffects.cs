/*
 * Gives IEntity a set of typed accessors for each named slot used by waypoint movement, nav-mesh
 * path requests and results, a state machine's current and requested state, interaction, lifetime,
 * trigger dispatch and effects. Each accessor forwards to one of the entity's generic value
 * methods. It passes a constant key from this partial class and the single type argument that
 * every accessor of that slot repeats, so a value stored through AddX or SetX is read back under
 * the same type. Nothing is held here; the entity owns every value.
 */
using Atomic.Entities;
using Atomic.Contexts;
using Atomic.Elements;
using System.Runtime.CompilerServices;

#pragma warning disable 1591
// ReSharper disable RedundantNameQualifier

namespace AtomicCommon
{
    public static partial class AtCoEntityAPI
    {
        /// <summary>
        /// Returns a reference to the slot rather than a copy of what it holds. An assignment such
        /// as entity.RefWayPointStoppingDistance() = other therefore replaces the stored
        /// IValue&lt;float&gt; directly, without calling SetWayPointStoppingDistance.
        /// </summary>
        public static ref IValue<float> RefWayPointStoppingDistance(this IEntity obj)
        {
            // The return ref here only compiles because GetValueUnsafe hands back a reference, and
            // that is what lets a caller write through the result of this method.
            return ref obj.GetValueUnsafe<IValue<float>>(WayPointStoppingDistance);
        }
        
        /// <summary>
        /// AggressiveInlining asks the JIT to inline this one-line forwarder, so calling it costs
        /// about the same as calling the entity method directly. Every accessor in this class
        /// carries the attribute except the Ref ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWayPointStoppingDistance(this IEntity obj, out IValue<float> value)
        {
            // Follows the Try pattern: the bool tells the caller whether value was filled. Code
            // that can't be sure the slot was added branches on this result instead of reading the
            // slot directly.
            return obj.TryGetValueUnsafe<IValue<float>>(WayPointStoppingDistance, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWayPointStoppingDistance(this IEntity obj, IValue<float> value)
        {
            // value is this method's own copy of the argument. Passing it to AddValue by ref
            // avoids another copy at that call, and nothing done through the reference can change
            // the caller's variable.
            obj.AddValue(WayPointStoppingDistance, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWayPointStoppingDistance(this IEntity obj)
        {
            // Has and Del take only the key and no type argument, so they work whatever type the
            // slot was stored under.
            return obj.HasValue(WayPointStoppingDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWayPointStoppingDistance(this IEntity obj)
        {
            return obj.DelValue(WayPointStoppingDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWayPointStoppingDistance(this IEntity obj, IValue<float> value)
        {
            // Uses the same key and the same IValue<float> type argument as
            // AddWayPointStoppingDistance. Set and Add differ only in the entity method they call.
            obj.SetValue(WayPointStoppingDistance, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IAction<string, UnityEngine.Vector3> GetNavMeshCalculatePathAction(this IEntity obj)
        {
            // Each accessor of this slot repeats the type IAction<string, UnityEngine.Vector3>.
            // Changing the slot's type means changing it in all of them; an accessor left behind
            // would read the slot under a type it wasn't stored as.
            return obj.GetValueUnsafe<IAction<string, UnityEngine.Vector3>>(NavMeshCalculatePathAction);
        }

        /// <summary>
        /// Writing through this reference swaps the action object the entity holds. A caller that
        /// fetched the action earlier with GetNavMeshCalculatePathAction keeps the old object,
        /// because it holds its own copy of the interface reference.
        /// </summary>
        public static ref IAction<string, UnityEngine.Vector3> RefNavMeshCalculatePathAction(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IAction<string, UnityEngine.Vector3>>(NavMeshCalculatePathAction);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetNavMeshCalculatePathAction(this IEntity obj, out IAction<string, UnityEngine.Vector3> value)
        {
            return obj.TryGetValueUnsafe<IAction<string, UnityEngine.Vector3>>(NavMeshCalculatePathAction, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddNavMeshCalculatePathAction(this IEntity obj, IAction<string, UnityEngine.Vector3> value)
        {
            obj.AddValue(NavMeshCalculatePathAction, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasNavMeshCalculatePathAction(this IEntity obj)
        {
            return obj.HasValue(NavMeshCalculatePathAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelNavMeshCalculatePathAction(this IEntity obj)
        {
            return obj.DelValue(NavMeshCalculatePathAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetNavMeshCalculatePathAction(this IEntity obj, IAction<string, UnityEngine.Vector3> value)
        {
            obj.SetValue(NavMeshCalculatePathAction, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent<string, UnityEngine.Vector3> GetNavMeshCalculatedPathEvent(this IEntity obj)
        {
            // Its generic arguments, a string followed by a UnityEngine.Vector3, are the same as
            // those of NavMeshCalculatePathAction. Code that changes one slot's signature has two
            // separate groups of accessors to keep consistent.
            return obj.GetValueUnsafe<IEvent<string, UnityEngine.Vector3>>(NavMeshCalculatedPathEvent);
        }

        public static ref IEvent<string, UnityEngine.Vector3> RefNavMeshCalculatedPathEvent(this IEntity obj)
        {
            // As with the action slot, assigning through this reference replaces the event object
            // itself. References obtained earlier from GetNavMeshCalculatedPathEvent still point
            // at the previous object.
            return ref obj.GetValueUnsafe<IEvent<string, UnityEngine.Vector3>>(NavMeshCalculatedPathEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetNavMeshCalculatedPathEvent(this IEntity obj, out IEvent<string, UnityEngine.Vector3> value)
        {
            return obj.TryGetValueUnsafe<IEvent<string, UnityEngine.Vector3>>(NavMeshCalculatedPathEvent, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddNavMeshCalculatedPathEvent(this IEntity obj, IEvent<string, UnityEngine.Vector3> value)
        {
            obj.AddValue(NavMeshCalculatedPathEvent, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasNavMeshCalculatedPathEvent(this IEntity obj)
        {
            return obj.HasValue(NavMeshCalculatedPathEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelNavMeshCalculatedPathEvent(this IEntity obj)
        {
            return obj.DelValue(NavMeshCalculatedPathEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetNavMeshCalculatedPathEvent(this IEntity obj, IEvent<string, UnityEngine.Vector3> value)
        {
            obj.SetValue(NavMeshCalculatedPathEvent, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static UnityEngine.Vector3[] GetNavMeshCalculatedPathPoints(this IEntity obj)
        {
            // Returns the stored array itself, because arrays are reference types. For example,
            // writing result[0] changes the first point that every later reader of this slot sees.
            return obj.GetValueUnsafe<UnityEngine.Vector3[]>(NavMeshCalculatedPathPoints);
        }

        public static ref UnityEngine.Vector3[] RefNavMeshCalculatedPathPoints(this IEntity obj)
        {
            // The returned reference lets a caller put a whole new array into the slot, for
            // instance a path of a different length. Plain element writes don't need it, since
            // GetNavMeshCalculatedPathPoints already exposes the same array.
            return ref obj.GetValueUnsafe<UnityEngine.Vector3[]>(NavMeshCalculatedPathPoints);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetNavMeshCalculatedPathPoints(this IEntity obj, out UnityEngine.Vector3[] value)
        {
            return obj.TryGetValueUnsafe<UnityEngine.Vector3[]>(NavMeshCalculatedPathPoints, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddNavMeshCalculatedPathPoints(this IEntity obj, UnityEngine.Vector3[] value)
        {
            // The array reference, not its contents, is what gets passed by ref. The entity ends
            // up holding the caller's array, and later changes made by the caller through that
            // array show up in the slot.
            obj.AddValue(NavMeshCalculatedPathPoints, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasNavMeshCalculatedPathPoints(this IEntity obj)
        {
            return obj.HasValue(NavMeshCalculatedPathPoints);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelNavMeshCalculatedPathPoints(this IEntity obj)
        {
            return obj.DelValue(NavMeshCalculatedPathPoints);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetNavMeshCalculatedPathPoints(this IEntity obj, UnityEngine.Vector3[] value)
        {
            // Replaces the array reference held in the slot. Callers that kept the previous array
            // from GetNavMeshCalculatedPathPoints keep seeing the old points.
            obj.SetValue(NavMeshCalculatedPathPoints, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<int> GetFsmCurrentState(this IEntity obj)
        {
            // FsmCurrentState and FsmRequestState both store IReactiveVariable<int>, so the
            // compiler can't tell them apart. Calling the current-state accessor where the
            // request-state one was meant compiles and runs without complaint.
            return obj.GetValueUnsafe<IReactiveVariable<int>>(FsmCurrentState);
        }

        public static ref IReactiveVariable<int> RefFsmCurrentState(this IEntity obj)
        {
            // Assigning through this reference replaces the whole reactive variable object, not
            // the int inside it. Anything holding the old variable keeps observing that one.
            return ref obj.GetValueUnsafe<IReactiveVariable<int>>(FsmCurrentState);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetFsmCurrentState(this IEntity obj, out IReactiveVariable<int> value)
        {
            // Reads the slot under the same IReactiveVariable<int> type used by every
            // FsmCurrentState accessor, so a successful read returns the object stored by
            // AddFsmCurrentState or SetFsmCurrentState.
            return obj.TryGetValueUnsafe<IReactiveVariable<int>>(FsmCurrentState, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddFsmCurrentState(this IEntity obj, IReactiveVariable<int> value)
        {
            obj.AddValue(FsmCurrentState, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasFsmCurrentState(this IEntity obj)
        {
            return obj.HasValue(FsmCurrentState);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelFsmCurrentState(this IEntity obj)
        {
            return obj.DelValue(FsmCurrentState);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetFsmCurrentState(this IEntity obj, IReactiveVariable<int> value)
        {
            obj.SetValue(FsmCurrentState, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<int> GetFsmRequestState(this IEntity obj)
        {
            // Holds the requested state as a separate reactive int from FsmCurrentState. The two
            // are independent slots, and nothing in these accessors links a change in one to the
            // other.
            return obj.GetValueUnsafe<IReactiveVariable<int>>(FsmRequestState);
        }

        public static ref IReactiveVariable<int> RefFsmRequestState(this IEntity obj)
        {
            // As with RefFsmCurrentState, a write through this reference replaces the variable
            // object held by the entity. It does not set the int value that variable holds.
            return ref obj.GetValueUnsafe<IReactiveVariable<int>>(FsmRequestState);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetFsmRequestState(this IEntity obj, out IReactiveVariable<int> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<int>>(FsmRequestState, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddFsmRequestState(this IEntity obj, IReactiveVariable<int> value)
        {
            obj.AddValue(FsmRequestState, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasFsmRequestState(this IEntity obj)
        {
            return obj.HasValue(FsmRequestState);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelFsmRequestState(this IEntity obj)
        {
            return obj.DelValue(FsmRequestState);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetFsmRequestState(this IEntity obj, IReactiveVariable<int> value)
        {
            obj.SetValue(FsmRequestState, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IAction<IEntity> GetInteractibleAction(this IEntity obj)
        {
            // The action takes an IEntity argument. Whatever entity is passed can itself be read
            // and written with every extension method in this class.
            return obj.GetValueUnsafe<IAction<IEntity>>(InteractibleAction);
        }

        public static ref IAction<IEntity> RefInteractibleAction(this IEntity obj)
        {
            // Swapping the action through this reference affects only later reads of the slot. An
            // action already fetched by GetInteractibleAction stays the object it was.
            return ref obj.GetValueUnsafe<IAction<IEntity>>(InteractibleAction);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetInteractibleAction(this IEntity obj, out IAction<IEntity> value)
        {
            return obj.TryGetValueUnsafe<IAction<IEntity>>(InteractibleAction, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddInteractibleAction(this IEntity obj, IAction<IEntity> value)
        {
            obj.AddValue(InteractibleAction, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasInteractibleAction(this IEntity obj)
        {
            return obj.HasValue(InteractibleAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelInteractibleAction(this IEntity obj)
        {
            return obj.DelValue(InteractibleAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetInteractibleAction(this IEntity obj, IAction<IEntity> value)
        {
            obj.SetValue(InteractibleAction, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent<IEntity> GetInteractibleEvent(this IEntity obj)
        {
            // The event carries an IEntity, the same parameter type as InteractibleAction. Both
            // slots store different objects under different keys, so storing in one leaves the
            // other untouched.
            return obj.GetValueUnsafe<IEvent<IEntity>>(InteractibleEvent);
        }

        public static ref IEvent<IEntity> RefInteractibleEvent(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IEvent<IEntity>>(InteractibleEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetInteractibleEvent(this IEntity obj, out IEvent<IEntity> value)
        {
            return obj.TryGetValueUnsafe<IEvent<IEntity>>(InteractibleEvent, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddInteractibleEvent(this IEntity obj, IEvent<IEntity> value)
        {
            obj.AddValue(InteractibleEvent, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasInteractibleEvent(this IEntity obj)
        {
            return obj.HasValue(InteractibleEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelInteractibleEvent(this IEntity obj)
        {
            return obj.DelValue(InteractibleEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetInteractibleEvent(this IEntity obj, IEvent<IEntity> value)
        {
            obj.SetValue(InteractibleEvent, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<IEntity> GetInteractTarget(this IEntity obj)
        {
            // The reactive variable wraps an IEntity. The target it holds is itself an entity
            // whose own slots, including its InteractTarget, are reachable through these same
            // extension methods.
            return obj.GetValueUnsafe<IReactiveVariable<IEntity>>(InteractTarget);
        }

        public static ref IReactiveVariable<IEntity> RefInteractTarget(this IEntity obj)
        {
            // Assigning through this reference replaces the variable object, not the entity it
            // points at. To change the target while keeping the same observers, callers work on
            // the object that GetInteractTarget returns.
            return ref obj.GetValueUnsafe<IReactiveVariable<IEntity>>(InteractTarget);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetInteractTarget(this IEntity obj, out IReactiveVariable<IEntity> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<IEntity>>(InteractTarget, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddInteractTarget(this IEntity obj, IReactiveVariable<IEntity> value)
        {
            obj.AddValue(InteractTarget, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasInteractTarget(this IEntity obj)
        {
            return obj.HasValue(InteractTarget);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelInteractTarget(this IEntity obj)
        {
            return obj.DelValue(InteractTarget);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetInteractTarget(this IEntity obj, IReactiveVariable<IEntity> value)
        {
            obj.SetValue(InteractTarget, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SolbetorCommon.YuCoCountDown GetLifetime(this IEntity obj)
        {
            // Returns the stored value by value. If SolbetorCommon.YuCoCountDown is a struct,
            // changes made to the result stay local, and RefLifetime is the way to change the
            // stored one in place.
            return obj.GetValueUnsafe<SolbetorCommon.YuCoCountDown>(Lifetime);
        }

        public static ref SolbetorCommon.YuCoCountDown RefLifetime(this IEntity obj)
        {
            // Gives direct access to the stored SolbetorCommon.YuCoCountDown. Edits made through
            // this reference reach the entity whether the type is a struct or a class.
            return ref obj.GetValueUnsafe<SolbetorCommon.YuCoCountDown>(Lifetime);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetLifetime(this IEntity obj, out SolbetorCommon.YuCoCountDown value)
        {
            return obj.TryGetValueUnsafe<SolbetorCommon.YuCoCountDown>(Lifetime, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddLifetime(this IEntity obj, SolbetorCommon.YuCoCountDown value)
        {
            // For a struct type, what AddValue receives by ref is this method's parameter copy.
            // Later edits to the caller's own variable don't reach the entity.
            obj.AddValue(Lifetime, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasLifetime(this IEntity obj)
        {
            return obj.HasValue(Lifetime);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelLifetime(this IEntity obj)
        {
            return obj.DelValue(Lifetime);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetLifetime(this IEntity obj, SolbetorCommon.YuCoCountDown value)
        {
            obj.SetValue(Lifetime, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SolbetorCommon.YuCoTriggerDispatcher GetTriggerDispatcher(this IEntity obj)
        {
            // Returns the SolbetorCommon.YuCoTriggerDispatcher under the slot's key. Like
            // GetLifetime, the result is a copy if the type is a struct and a shared reference if
            // it is a class.
            return obj.GetValueUnsafe<SolbetorCommon.YuCoTriggerDispatcher>(TriggerDispatcher);
        }

        public static ref SolbetorCommon.YuCoTriggerDispatcher RefTriggerDispatcher(this IEntity obj)
        {
            // Use this instead of GetTriggerDispatcher when the stored dispatcher itself must be
            // changed or replaced in the entity.
            return ref obj.GetValueUnsafe<SolbetorCommon.YuCoTriggerDispatcher>(TriggerDispatcher);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetTriggerDispatcher(this IEntity obj, out SolbetorCommon.YuCoTriggerDispatcher value)
        {
            return obj.TryGetValueUnsafe<SolbetorCommon.YuCoTriggerDispatcher>(TriggerDispatcher, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddTriggerDispatcher(this IEntity obj, SolbetorCommon.YuCoTriggerDispatcher value)
        {
            obj.AddValue(TriggerDispatcher, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasTriggerDispatcher(this IEntity obj)
        {
            return obj.HasValue(TriggerDispatcher);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelTriggerDispatcher(this IEntity obj)
        {
            return obj.DelValue(TriggerDispatcher);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetTriggerDispatcher(this IEntity obj, SolbetorCommon.YuCoTriggerDispatcher value)
        {
            // Writes the given dispatcher into the slot under the same type argument that every
            // TriggerDispatcher accessor uses.
            obj.SetValue(TriggerDispatcher, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveList<AtCoEffect> GetEffects(this IEntity obj)
        {
            // Returns the stored list object. Adding or removing AtCoEffect items through it
            // changes the entity's list directly, while SetEffects and RefEffects replace the list
            // object itself.
            return obj.GetValueUnsafe<IReactiveList<AtCoEffect>>(Effects);
        }

        public static ref IReactiveList<AtCoEffect> RefEffects(this IEntity obj)
        {
            // A write through this reference puts a different list in the slot. Code still holding
            // the old list from GetEffects goes on working with that old one.
            return ref obj.GetValueUnsafe<IReactiveList<AtCoEffect>>(Effects);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetEffects(this IEntity obj, out IReactiveList<AtCoEffect> value)
        {
            return obj.TryGetValueUnsafe<IReactiveList<AtCoEffect>>(Effects, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddEffects(this IEntity obj, IReactiveList<AtCoEffect> value)
        {
            // The entity keeps the list reference the caller passed. Items the caller adds to that
            // list afterwards appear in the entity's effects too.
            obj.AddValue(Effects, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasEffects(this IEntity obj)
        {
            return obj.HasValue(Effects);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelEffects(this IEntity obj)
        {
            return obj.DelValue(Effects);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetEffects(this IEntity obj, IReactiveList<AtCoEffect> value)
        {
            obj.SetValue(Effects, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent<string> GetEffectApplyEvent(this IEntity obj)
        {
            // The event carries a single string. It is a separate slot from the Effects list, so
            // raising it has nothing to do with reading or changing that list through these
            // accessors.
            return obj.GetValueUnsafe<IEvent<string>>(EffectApplyEvent);
        }

        public static ref IEvent<string> RefEffectApplyEvent(this IEntity obj)
        {
            // Replacing the event through this reference leaves earlier results of
            // GetEffectApplyEvent pointing at the old event object.
            return ref obj.GetValueUnsafe<IEvent<string>>(EffectApplyEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetEffectApplyEvent(this IEntity obj, out IEvent<string> value)
        {
            // Reads under IEvent<string>, the type shared by every EffectApplyEvent accessor. The
            // bool result tells the caller whether value was filled.
            return obj.TryGetValueUnsafe<IEvent<string>>(EffectApplyEvent, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddEffectApplyEvent(this IEntity obj, IEvent<string> value)
        {
            // The event reference is passed by ref as this method's own parameter, so the caller's
            // variable can't be changed by AddValue.
            obj.AddValue(EffectApplyEvent, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasEffectApplyEvent(this IEntity obj)
        {
            // Checks by key alone, so it reports presence without a type argument. The stored
            // object only works with the typed accessors if it was stored as IEvent<string>.
            return obj.HasValue(EffectApplyEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelEffectApplyEvent(this IEntity obj)
        {
            // Removes the slot by key, and the bool comes straight from DelValue. Afterwards
            // HasEffectApplyEvent reflects whatever state DelValue left.
            return obj.DelValue(EffectApplyEvent);
        }
    }
}
