/*
 * Typed accessors over an entity's keyed value storage for projectile flight, ballistic arc and
 * firing data. Each key gets its own group of extension methods on IEntity, and each method is a
 * single call that passes the key of the same name to the entity's generic value API with a fixed
 * value type. Because every wrapper in a group uses one type, reads and writes for a key stay
 * consistent without callers repeating the generic argument. Get and Ref read a stored value,
 * TryGet and Has probe for it, Add and Set store one, and Del removes it. The groups share no
 * state beyond the entity they are called on, so callers should store a value before relying on
 * Get or Ref, or check with Has or TryGet first.
 */
using Atomic.Elements;
using Atomic.Entities;
using SolbetorCommon;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace AtomicCommon
{
    public static partial class AtCoEntityAPI {

        //>BulletSpeed
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetBulletSpeed(this IEntity obj, out IReactiveVariable<float> value)
        {
            // This is the read path for BulletSpeed in this group: it returns false when the
            // entity holds nothing under the key, and the out value should not be used in that
            // case.
            return obj.TryGetValueUnsafe<IReactiveVariable<float>>(BulletSpeed, out value);
        }

        /// <summary>
        /// AggressiveInlining asks the JIT to inline these one-line wrappers, so a call costs about
        /// as much as calling the entity API directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddBulletSpeed(this IEntity obj, IReactiveVariable<float> value)
        {
            // value is passed by ref from this method's own parameter, so anything the entity API
            // writes back into it stays local and never reaches the caller's variable.
            obj.AddValue(BulletSpeed, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasBulletSpeed(this IEntity obj)
        {
            // Has only reports presence under the key; it is the guard to use before Get or Ref on
            // entities that may never have been given a bullet speed.
            return obj.HasValue(BulletSpeed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelBulletSpeed(this IEntity obj)
        {
            // The bool from DelValue is returned as is, and any reference a caller already read
            // from this key remains a live object after removal.
            return obj.DelValue(BulletSpeed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetBulletSpeed(this IEntity obj, IReactiveVariable<float> value)
        {
            // Set replaces the stored variable object itself, so code that already holds the old
            // IReactiveVariable<float> from an earlier read keeps the old instance and will not
            // see later changes made to the new one.
            obj.SetValue(BulletSpeed, ref value);
        }

        //>BulletDamage
        
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<int> GetBulletDamage(this IEntity obj)
        {
            // Get returns the slot's content, a reference to the IReactiveVariable<int>, so
            // changing the damage through that reference updates the stored variable because both
            // point to one object.
            return obj.GetValueUnsafe<IReactiveVariable<int>>(BulletDamage);
        }
        
        /// <summary>
        /// Returns a reference into the entity's storage slot, so an assignment such as
        /// entity.RefBulletDamage() = other swaps the stored variable without a Set call.
        /// </summary>
        public static ref IReactiveVariable<int> RefBulletDamage(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<int>>(BulletDamage);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetBulletDamage(this IEntity obj, out IReactiveVariable<int> value)
        {
            // TryGet reads with the same IReactiveVariable<int> type that Add and Set store, which
            // keeps every access to BulletDamage on one value type.
            return obj.TryGetValueUnsafe<IReactiveVariable<int>>(BulletDamage, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddBulletDamage(this IEntity obj, IReactiveVariable<int> value)
        {
            // Add and Set reach different entity calls, AddValue and SetValue; nothing here checks
            // Has first, so choosing between them is the caller's job.
            obj.AddValue(BulletDamage, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasBulletDamage(this IEntity obj)
        {
            return obj.HasValue(BulletDamage);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelBulletDamage(this IEntity obj)
        {
            return obj.DelValue(BulletDamage);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetBulletDamage(this IEntity obj, IReactiveVariable<int> value)
        {
            // As with BulletSpeed, this swaps the holder object; anyone holding the earlier
            // IReactiveVariable<int> keeps the old damage holder.
            obj.SetValue(BulletDamage, ref value);
        }

        //>BulletDamageSource
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<Transform> GetBulletDamageSource(this IEntity obj)
        {
            // The stored item is a reactive holder of a Transform, so the damage source can change
            // by writing into the holder while the holder stays registered under
            // BulletDamageSource.
            return obj.GetValueUnsafe<IReactiveVariable<Transform>>(BulletDamageSource);
        }
        
        public static ref IReactiveVariable<Transform> RefBulletDamageSource(this IEntity obj)
        {
            // Assigning through this reference replaces the holder itself, not the Transform
            // inside it.
            return ref obj.GetValueUnsafe<IReactiveVariable<Transform>>(BulletDamageSource);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetBulletDamageSource(this IEntity obj, out IReactiveVariable<Transform> value)
        {
            // A true result only means the holder exists; the Transform it wraps is a separate
            // reference and may itself be null.
            return obj.TryGetValueUnsafe<IReactiveVariable<Transform>>(BulletDamageSource, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddBulletDamageSource(this IEntity obj, IReactiveVariable<Transform> value)
        {
            obj.AddValue(BulletDamageSource, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasBulletDamageSource(this IEntity obj)
        {
            return obj.HasValue(BulletDamageSource);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelBulletDamageSource(this IEntity obj)
        {
            return obj.DelValue(BulletDamageSource);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetBulletDamageSource(this IEntity obj, IReactiveVariable<Transform> value)
        {
            obj.SetValue(BulletDamageSource, ref value);
        }

        //>BulletLife
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetBulletLife(this IEntity obj)
        {
            // Bullet life is stored as a reactive float holder, so code that reduces it each frame
            // can write into the returned holder rather than calling Set.
            return obj.GetValueUnsafe<IReactiveVariable<float>>(BulletLife);
        }
        
        public static ref IReactiveVariable<float> RefBulletLife(this IEntity obj)
        {
            // Through this reference the caller can swap in a different float holder for
            // BulletLife in place.
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(BulletLife);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetBulletLife(this IEntity obj, out IReactiveVariable<float> value)
        {
            // Returns false with no usable out value when the entity has no BulletLife entry.
            return obj.TryGetValueUnsafe<IReactiveVariable<float>>(BulletLife, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddBulletLife(this IEntity obj, IReactiveVariable<float> value)
        {
            obj.AddValue(BulletLife, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasBulletLife(this IEntity obj)
        {
            return obj.HasValue(BulletLife);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelBulletLife(this IEntity obj)
        {
            return obj.DelValue(BulletLife);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetBulletLife(this IEntity obj, IReactiveVariable<float> value)
        {
            // Replacing the holder detaches anyone subscribed to the previous one from later life
            // updates.
            obj.SetValue(BulletLife, ref value);
        }

        //>BallisticCurrentDistance
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetBallisticCurrentDistance(this IEntity obj)
        {
            // The current distance travelled along the arc is another float holder, read by
            // reference so updates written into it are seen by every holder of that reference.
            return obj.GetValueUnsafe<IReactiveVariable<float>>(BallisticCurrentDistance);
        }
        
        public static ref IReactiveVariable<float> RefBallisticCurrentDistance(this IEntity obj)
        {
            // Ref gives direct access to the storage slot for BallisticCurrentDistance, for
            // replacing the holder object.
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(BallisticCurrentDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetBallisticCurrentDistance(this IEntity obj, out IReactiveVariable<float> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<float>>(BallisticCurrentDistance, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddBallisticCurrentDistance(this IEntity obj, IReactiveVariable<float> value)
        {
            obj.AddValue(BallisticCurrentDistance, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasBallisticCurrentDistance(this IEntity obj)
        {
            return obj.HasValue(BallisticCurrentDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelBallisticCurrentDistance(this IEntity obj)
        {
            return obj.DelValue(BallisticCurrentDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetBallisticCurrentDistance(this IEntity obj, IReactiveVariable<float> value)
        {
            // Set swaps in a new distance holder; progress already written into the old holder
            // does not carry over to the new one.
            obj.SetValue(BallisticCurrentDistance, ref value);
        }

        //>BallisticParabolaHeight
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetBallisticParabolaHeight(this IEntity obj)
        {
            // The peak height of the arc is read the same way as the distance, as a shared float
            // holder under BallisticParabolaHeight.
            return obj.GetValueUnsafe<IReactiveVariable<float>>(BallisticParabolaHeight);
        }
        
        public static ref IReactiveVariable<float> RefBallisticParabolaHeight(this IEntity obj)
        {
            // Ref into the slot for BallisticParabolaHeight; an assignment through it replaces the
            // height holder.
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(BallisticParabolaHeight);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetBallisticParabolaHeight(this IEntity obj, out IReactiveVariable<float> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<float>>(BallisticParabolaHeight, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddBallisticParabolaHeight(this IEntity obj, IReactiveVariable<float> value)
        {
            obj.AddValue(BallisticParabolaHeight, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasBallisticParabolaHeight(this IEntity obj)
        {
            return obj.HasValue(BallisticParabolaHeight);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelBallisticParabolaHeight(this IEntity obj)
        {
            return obj.DelValue(BallisticParabolaHeight);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetBallisticParabolaHeight(this IEntity obj, IReactiveVariable<float> value)
        {
            // Replacing the height holder leaves earlier readers on the previous instance.
            obj.SetValue(BallisticParabolaHeight, ref value);
        }

        //>BallisticStartPosition
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<Vector3> GetBallisticStartPosition(this IEntity obj)
        {
            // Vector3 is a value type, so a Vector3 read out of this holder is a copy; changing x,
            // y or z on it does not move the stored start position until it is written back into
            // the holder.
            return obj.GetValueUnsafe<IReactiveVariable<Vector3>>(BallisticStartPosition);
        }
        
        public static ref IReactiveVariable<Vector3> RefBallisticStartPosition(this IEntity obj)
        {
            // The reference returned here points at the holder slot, not at the Vector3, so it
            // replaces the holder rather than editing coordinates.
            return ref obj.GetValueUnsafe<IReactiveVariable<Vector3>>(BallisticStartPosition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetBallisticStartPosition(this IEntity obj, out IReactiveVariable<Vector3> value)
        {
            // Returns false when no start position was stored, and the out value should then be
            // ignored.
            return obj.TryGetValueUnsafe<IReactiveVariable<Vector3>>(BallisticStartPosition, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddBallisticStartPosition(this IEntity obj, IReactiveVariable<Vector3> value)
        {
            obj.AddValue(BallisticStartPosition, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasBallisticStartPosition(this IEntity obj)
        {
            return obj.HasValue(BallisticStartPosition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelBallisticStartPosition(this IEntity obj)
        {
            return obj.DelValue(BallisticStartPosition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetBallisticStartPosition(this IEntity obj, IReactiveVariable<Vector3> value)
        {
            obj.SetValue(BallisticStartPosition, ref value);
        }

        //>BallisticEndPosition
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<Vector3> GetBallisticEndPosition(this IEntity obj)
        {
            // The end position follows the same copy rule as the start position: edits to a read
            // Vector3 stay local until written back.
            return obj.GetValueUnsafe<IReactiveVariable<Vector3>>(BallisticEndPosition);
        }
        
        public static ref IReactiveVariable<Vector3> RefBallisticEndPosition(this IEntity obj)
        {
            // Ref into the BallisticEndPosition slot for swapping the holder object.
            return ref obj.GetValueUnsafe<IReactiveVariable<Vector3>>(BallisticEndPosition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetBallisticEndPosition(this IEntity obj, out IReactiveVariable<Vector3> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<Vector3>>(BallisticEndPosition, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddBallisticEndPosition(this IEntity obj, IReactiveVariable<Vector3> value)
        {
            obj.AddValue(BallisticEndPosition, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasBallisticEndPosition(this IEntity obj)
        {
            return obj.HasValue(BallisticEndPosition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelBallisticEndPosition(this IEntity obj)
        {
            return obj.DelValue(BallisticEndPosition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetBallisticEndPosition(this IEntity obj, IReactiveVariable<Vector3> value)
        {
            // Set replaces the end position holder for this entity.
            obj.SetValue(BallisticEndPosition, ref value);
        }

        //>FireAction
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IAction GetFireAction(this IEntity obj)
        {
            // Returns the action object without invoking it; firing happens only when the caller
            // invokes what it got back.
            return obj.GetValueUnsafe<IAction>(FireAction);
        }
        
        public static ref IAction RefFireAction(this IEntity obj)
        {
            // Assigning through this reference replaces the stored fire action, so later Get calls
            // return the new action.
            return ref obj.GetValueUnsafe<IAction>(FireAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetFireAction(this IEntity obj, out IAction value)
        {
            // A false result means no fire action is stored, so the caller has nothing to invoke.
            return obj.TryGetValueUnsafe<IAction>(FireAction, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddFireAction(this IEntity obj, IAction value)
        {
            // Stores the action under FireAction through AddValue; the same parameter copy rule as
            // the other Add wrappers applies.
            obj.AddValue(FireAction, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasFireAction(this IEntity obj)
        {
            return obj.HasValue(FireAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelFireAction(this IEntity obj)
        {
            return obj.DelValue(FireAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetFireAction(this IEntity obj, IAction value)
        {
            obj.SetValue(FireAction, ref value);
        }

        //>FireBallisticAction
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IAction<Vector3, float> GetFireBallisticAction(this IEntity obj)
        {
            // The stored action takes a Vector3 and a float, so a caller must supply both
            // arguments when invoking it; this wrapper only fetches it.
            return obj.GetValueUnsafe<IAction<Vector3, float>>(FireBallisticAction);
        }
        
        public static ref IAction<Vector3, float> RefFireBallisticAction(this IEntity obj)
        {
            // Ref lets a caller replace the two-argument action in the slot directly.
            return ref obj.GetValueUnsafe<IAction<Vector3, float>>(FireBallisticAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetFireBallisticAction(this IEntity obj, out IAction<Vector3, float> value)
        {
            // Reads the action with the IAction<Vector3, float> type that Add and Set store, so
            // the argument types match on both sides.
            return obj.TryGetValueUnsafe<IAction<Vector3, float>>(FireBallisticAction, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddFireBallisticAction(this IEntity obj, IAction<Vector3, float> value)
        {
            obj.AddValue(FireBallisticAction, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasFireBallisticAction(this IEntity obj)
        {
            return obj.HasValue(FireBallisticAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelFireBallisticAction(this IEntity obj)
        {
            return obj.DelValue(FireBallisticAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetFireBallisticAction(this IEntity obj, IAction<Vector3, float> value)
        {
            obj.SetValue(FireBallisticAction, ref value);
        }

        //>FireCondition
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IExpression<bool> GetFireCondition(this IEntity obj)
        {
            // The condition comes back as an expression object and is not evaluated here, so a
            // caller gets a current result only when it evaluates the expression itself.
            return obj.GetValueUnsafe<IExpression<bool>>(FireCondition);
        }
        
        public static ref IExpression<bool> RefFireCondition(this IEntity obj)
        {
            // Assigning through this reference swaps the stored condition for every later reader
            // of FireCondition.
            return ref obj.GetValueUnsafe<IExpression<bool>>(FireCondition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetFireCondition(this IEntity obj, out IExpression<bool> value)
        {
            // A false result means no condition is stored, which is different from a stored
            // condition that evaluates to false.
            return obj.TryGetValueUnsafe<IExpression<bool>>(FireCondition, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddFireCondition(this IEntity obj, IExpression<bool> value)
        {
            obj.AddValue(FireCondition, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasFireCondition(this IEntity obj)
        {
            return obj.HasValue(FireCondition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelFireCondition(this IEntity obj)
        {
            return obj.DelValue(FireCondition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetFireCondition(this IEntity obj, IExpression<bool> value)
        {
            obj.SetValue(FireCondition, ref value);
        }

        //>FireCountDown
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static YuCoCountDown GetFireCountDown(this IEntity obj)
        {
            // If YuCoCountDown is a value type, Get returns a copy and changes to it are lost;
            // RefFireCountDown is then the way to update the stored countdown in place.
            return obj.GetValueUnsafe<YuCoCountDown>(FireCountDown);
        }
        
        public static ref YuCoCountDown RefFireCountDown(this IEntity obj)
        {
            // Through this reference a caller can mutate the stored countdown directly, whichever
            // kind of type YuCoCountDown is.
            return ref obj.GetValueUnsafe<YuCoCountDown>(FireCountDown);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetFireCountDown(this IEntity obj, out YuCoCountDown value)
        {
            // The same copy rule as Get holds: when the type is a value type, the out value is
            // separate from the stored one.
            return obj.TryGetValueUnsafe<YuCoCountDown>(FireCountDown, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddFireCountDown(this IEntity obj, YuCoCountDown value)
        {
            obj.AddValue(FireCountDown, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasFireCountDown(this IEntity obj)
        {
            return obj.HasValue(FireCountDown);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelFireCountDown(this IEntity obj)
        {
            return obj.DelValue(FireCountDown);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetFireCountDown(this IEntity obj, YuCoCountDown value)
        {
            // Set writes a whole YuCoCountDown into the slot, replacing whatever countdown was
            // stored before.
            obj.SetValue(FireCountDown, ref value);
        }

        //>FireType
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<AtCoFireTypeEnum> GetFireType(this IEntity obj)
        {
            // The fire type is an AtCoFireTypeEnum wrapped in a reactive holder, so switching the
            // type can be done by writing into the holder that is returned.
            return obj.GetValueUnsafe<IReactiveVariable<AtCoFireTypeEnum>>(FireType);
        }
        
        public static ref IReactiveVariable<AtCoFireTypeEnum> RefFireType(this IEntity obj)
        {
            // Ref replaces the holder for FireType, not the enum value inside it.
            return ref obj.GetValueUnsafe<IReactiveVariable<AtCoFireTypeEnum>>(FireType);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetFireType(this IEntity obj, out IReactiveVariable<AtCoFireTypeEnum> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<AtCoFireTypeEnum>>(FireType, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddFireType(this IEntity obj, IReactiveVariable<AtCoFireTypeEnum> value)
        {
            obj.AddValue(FireType, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasFireType(this IEntity obj)
        {
            return obj.HasValue(FireType);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelFireType(this IEntity obj)
        {
            return obj.DelValue(FireType);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetFireType(this IEntity obj, IReactiveVariable<AtCoFireTypeEnum> value)
        {
            // Setting a new holder leaves earlier readers on the old one, as with the other
            // reactive keys.
            obj.SetValue(FireType, ref value);
        }

        //>CombatRequest
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IRequest GetCombatRequest(this IEntity obj)
        {
            // Get hands back the stored IRequest object itself; nothing about the request is read
            // or changed here.
            return obj.GetValueUnsafe<IRequest>(CombatRequest);
        }
        
        /// <summary>
        /// Ref lets a caller replace the stored IRequest by assignment through the returned
        /// reference, the same pattern as the other Ref accessors.
        /// </summary>
        public static ref IRequest RefCombatRequest(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IRequest>(CombatRequest);
        }
    }

}
