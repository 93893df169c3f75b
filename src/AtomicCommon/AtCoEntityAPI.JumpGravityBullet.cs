/*
 * Gives IEntity typed extension accessors for movement, jump, gravity and bullet data. Each
 * accessor is a thin wrapper that passes a fixed key and a concrete type to the entity's generic
 * value calls; the keys resolve to members of this same partial class through the using static
 * import. Most keys get a Get, Ref, TryGet, Add, Has, Del and Set wrapper, so callers never repeat
 * the key or the type argument. MoveSpeedMultiplier has only Set here, and BulletSpeed only Get
 * and Ref. The class keeps no state of its own: every call reads or writes the entity passed in.
 */
using Atomic.Elements;
using Atomic.Entities;
using System.Runtime.CompilerServices;
using UnityEngine;
using SolbetorCommon;
using static AtomicCommon.AtCoEntityAPI;

namespace AtomicCommon
{
    public static partial class AtCoEntityAPI
    {
        #region COMPONENTS

        /// <summary>
        /// Stores the argument under the MoveSpeedMultiplier key through SetValue. The parameter is
        /// typed IReactiveVariable&lt;float&gt;, so callers hand over a variable object rather than
        /// a plain float.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetMoveSpeedMultiplier(this IEntity obj, IReactiveVariable<float> value)
		{
			obj.SetValue(MoveSpeedMultiplier, value);
		}

        /// <summary>
        /// Reads MoveSpeedComputed as IValue&lt;float&gt;, a different interface from the reactive
        /// variable used for the multiplier. The type argument given here decides how the stored
        /// entry is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IValue<float> GetMoveSpeedComputed(this IEntity obj)
        {
            // GetValueUnsafe returns by reference, as the return ref in the Ref variant below
            // requires, and this line copies out the stored reference. A caller that keeps the
            // result will not see a later assignment made through RefMoveSpeedComputed.
            return obj.GetValueUnsafe<IValue<float>>(MoveSpeedComputed);
        }

        /// <summary>
        /// Returns the storage slot itself, so a caller can write entity.RefMoveSpeedComputed() = x
        /// to swap the stored object in place without going through SetValue.
        /// </summary>
        public static ref IValue<float> RefMoveSpeedComputed(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IValue<float>>(MoveSpeedComputed);
        }

		/// <summary>
		/// Use TryGet when the key may be absent from the entity. It forwards the bool from
		/// TryGetValueUnsafe and passes that call's out result through as value.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetMoveSpeedComputed(this IEntity obj, out IValue<float> value)
		{
			return obj.TryGetValueUnsafe(MoveSpeedComputed, out value);
		}

		/// <summary>
		/// Add and Set take the same IValue&lt;float&gt;, but they route to AddValue and SetValue
		/// respectively. Whatever those two entity calls do differently on an existing or missing
		/// key applies to these wrappers unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddMoveSpeedComputed(this IEntity obj, IValue<float> value)
		{
			obj.AddValue(MoveSpeedComputed, value);
		}

		/// <summary>
		/// Has checks only for the presence of the key through HasValue. It passes no type
		/// argument, so it does not look at the type of the stored object.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasMoveSpeedComputed(this IEntity obj)
		{
			return obj.HasValue(MoveSpeedComputed);
		}

		/// <summary>
		/// Del forwards the bool from DelValue unchanged, so callers can branch on the result
		/// directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelMoveSpeedComputed(this IEntity obj)
		{
			return obj.DelValue(MoveSpeedComputed);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetMoveSpeedComputed(this IEntity obj, IValue<float> value)
		{
			obj.SetValue(MoveSpeedComputed, value);
		}

        /// <summary>
        /// IsMoving is stored as IReactiveVariable&lt;bool&gt;, the same shape as IsGrounded
        /// further down, so both flags go through identical wrapper patterns.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<bool> GetIsMoving(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<bool>>(IsMoving);
        }

        /// <summary>
        /// Assigning through this ref replaces the whole flag variable object. That is not the same
        /// as changing the bool held inside the current variable, which other holders of the old
        /// object would still see.
        /// </summary>
        public static ref IReactiveVariable<bool> RefIsMoving(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<bool>>(IsMoving);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetIsMoving(this IEntity obj, out IReactiveVariable<bool> value)
		{
			return obj.TryGetValueUnsafe(IsMoving, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddIsMoving(this IEntity obj, IReactiveVariable<bool> value)
		{
			obj.AddValue(IsMoving, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasIsMoving(this IEntity obj)
		{
			return obj.HasValue(IsMoving);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelIsMoving(this IEntity obj)
		{
			return obj.DelValue(IsMoving);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetIsMoving(this IEntity obj, IReactiveVariable<bool> value)
		{
			obj.SetValue(IsMoving, value);
		}

        /// <summary>
        /// JumpCondition is held as IExpression&lt;bool&gt; rather than a bool. Get therefore hands
        /// back the expression object, not a bool result.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IExpression<bool> GetJumpCondition(this IEntity obj)
        {
            return obj.GetValueUnsafe<IExpression<bool>>(JumpCondition);
        }

        /// <summary>
        /// Writing through this ref swaps in a different expression object for the entity.
        /// References obtained earlier through GetJumpCondition still point at the previous one.
        /// </summary>
        public static ref IExpression<bool> RefJumpCondition(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IExpression<bool>>(JumpCondition);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetJumpCondition(this IEntity obj, out IExpression<bool> value)
		{
			return obj.TryGetValueUnsafe(JumpCondition, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddJumpCondition(this IEntity obj, IExpression<bool> value)
		{
			obj.AddValue(JumpCondition, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasJumpCondition(this IEntity obj)
		{
			return obj.HasValue(JumpCondition);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelJumpCondition(this IEntity obj)
		{
			return obj.DelValue(JumpCondition);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetJumpCondition(this IEntity obj, IExpression<bool> value)
		{
			obj.SetValue(JumpCondition, value);
		}

        /// <summary>
        /// JumpRequest is typed IRequest. These wrappers only store and fetch that object; none of
        /// them triggers or consumes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IRequest GetJumpRequest(this IEntity obj)
        {
            return obj.GetValueUnsafe<IRequest>(JumpRequest);
        }

        /// <summary>
        /// Like the other Ref forms, this exposes the slot itself rather than a copy of the
        /// reference.
        /// </summary>
        public static ref IRequest RefJumpRequest(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IRequest>(JumpRequest);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetJumpRequest(this IEntity obj, out IRequest value)
		{
			return obj.TryGetValueUnsafe(JumpRequest, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddJumpRequest(this IEntity obj, IRequest value)
		{
			obj.AddValue(JumpRequest, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasJumpRequest(this IEntity obj)
		{
			return obj.HasValue(JumpRequest);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelJumpRequest(this IEntity obj)
		{
			return obj.DelValue(JumpRequest);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetJumpRequest(this IEntity obj, IRequest value)
		{
			obj.SetValue(JumpRequest, value);
		}

        /// <summary>
        /// JumpEvent is typed IEvent. As with the request, Get returns the event object, and no
        /// wrapper here raises it or subscribes to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent GetJumpEvent(this IEntity obj)
        {
            return obj.GetValueUnsafe<IEvent>(JumpEvent);
        }

        public static ref IEvent RefJumpEvent(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IEvent>(JumpEvent);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetJumpEvent(this IEntity obj, out IEvent value)
		{
			return obj.TryGetValueUnsafe(JumpEvent, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddJumpEvent(this IEntity obj, IEvent value)
		{
			obj.AddValue(JumpEvent, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasJumpEvent(this IEntity obj)
		{
			return obj.HasValue(JumpEvent);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelJumpEvent(this IEntity obj)
		{
			return obj.DelValue(JumpEvent);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetJumpEvent(this IEntity obj, IEvent value)
		{
			obj.SetValue(JumpEvent, value);
		}

        /// <summary>
        /// JumpHeight and JumpHeightMultiplier are reactive float variables, while
        /// JumpHeightComputed below is an IValue&lt;float&gt;. This matches the split between
        /// MoveSpeedMultiplier and MoveSpeedComputed above.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetJumpHeight(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<float>>(JumpHeight);
        }

        public static ref IReactiveVariable<float> RefJumpHeight(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(JumpHeight);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetJumpHeight(this IEntity obj, out IReactiveVariable<float> value)
		{
			return obj.TryGetValueUnsafe(JumpHeight, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddJumpHeight(this IEntity obj, IReactiveVariable<float> value)
		{
			// No range check happens in this wrapper. Any IReactiveVariable<float>, whatever value
			// it holds, goes straight to AddValue.
			obj.AddValue(JumpHeight, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasJumpHeight(this IEntity obj)
		{
			return obj.HasValue(JumpHeight);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelJumpHeight(this IEntity obj)
		{
			return obj.DelValue(JumpHeight);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetJumpHeight(this IEntity obj, IReactiveVariable<float> value)
		{
			obj.SetValue(JumpHeight, value);
		}

        /// <summary>
        /// The multiplier uses the same reactive float type as JumpHeight, so the two are
        /// interchangeable at the type level. Mixing up the keys would not cause a compile error.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetJumpHeightMultiplier(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<float>>(JumpHeightMultiplier);
        }

        public static ref IReactiveVariable<float> RefJumpHeightMultiplier(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(JumpHeightMultiplier);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetJumpHeightMultiplier(this IEntity obj, out IReactiveVariable<float> value)
		{
			return obj.TryGetValueUnsafe(JumpHeightMultiplier, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddJumpHeightMultiplier(this IEntity obj, IReactiveVariable<float> value)
		{
			obj.AddValue(JumpHeightMultiplier, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasJumpHeightMultiplier(this IEntity obj)
		{
			return obj.HasValue(JumpHeightMultiplier);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelJumpHeightMultiplier(this IEntity obj)
		{
			return obj.DelValue(JumpHeightMultiplier);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetJumpHeightMultiplier(this IEntity obj, IReactiveVariable<float> value)
		{
			obj.SetValue(JumpHeightMultiplier, value);
		}

        /// <summary>
        /// Get, TryGet, Add and Set for JumpHeightComputed all use IValue&lt;float&gt;, so every
        /// wrapper reads and writes this entry under one type.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IValue<float> GetJumpHeightComputed(this IEntity obj)
        {
            return obj.GetValueUnsafe<IValue<float>>(JumpHeightComputed);
        }

        public static ref IValue<float> RefJumpHeightComputed(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IValue<float>>(JumpHeightComputed);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetJumpHeightComputed(this IEntity obj, out IValue<float> value)
		{
			return obj.TryGetValueUnsafe(JumpHeightComputed, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddJumpHeightComputed(this IEntity obj, IValue<float> value)
		{
			obj.AddValue(JumpHeightComputed, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasJumpHeightComputed(this IEntity obj)
		{
			return obj.HasValue(JumpHeightComputed);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelJumpHeightComputed(this IEntity obj)
		{
			return obj.DelValue(JumpHeightComputed);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetJumpHeightComputed(this IEntity obj, IValue<float> value)
		{
			obj.SetValue(JumpHeightComputed, value);
		}

        /// <summary>
        /// IsGrounded follows the same reactive bool pattern as IsMoving. Get returns the variable
        /// object, not the current bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<bool> GetIsGrounded(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<bool>>(IsGrounded);
        }

        public static ref IReactiveVariable<bool> RefIsGrounded(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<bool>>(IsGrounded);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetIsGrounded(this IEntity obj, out IReactiveVariable<bool> value)
		{
			return obj.TryGetValueUnsafe(IsGrounded, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddIsGrounded(this IEntity obj, IReactiveVariable<bool> value)
		{
			obj.AddValue(IsGrounded, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasIsGrounded(this IEntity obj)
		{
			return obj.HasValue(IsGrounded);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelIsGrounded(this IEntity obj)
		{
			return obj.DelValue(IsGrounded);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetIsGrounded(this IEntity obj, IReactiveVariable<bool> value)
		{
			obj.SetValue(IsGrounded, value);
		}

        /// <summary>
        /// Gravity is one reactive float variable per entity. Neither its sign nor its magnitude is
        /// checked by any of these wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetGravity(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<float>>(Gravity);
        }

        public static ref IReactiveVariable<float> RefGravity(this IEntity obj)
        {
            // Replacing the Gravity variable through this ref gives the entity a new variable
            // object. Readers that captured the old one through GetGravity keep reading the old
            // one.
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(Gravity);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetGravity(this IEntity obj, out IReactiveVariable<float> value)
		{
			return obj.TryGetValueUnsafe(Gravity, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddGravity(this IEntity obj, IReactiveVariable<float> value)
		{
			obj.AddValue(Gravity, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasGravity(this IEntity obj)
		{
			return obj.HasValue(Gravity);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelGravity(this IEntity obj)
		{
			return obj.DelValue(Gravity);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetGravity(this IEntity obj, IReactiveVariable<float> value)
		{
			obj.SetValue(Gravity, value);
		}

        /// <summary>
        /// BulletPool holds an IEntityPool. These wrappers never take entities from the pool or
        /// return them to it; they only store and fetch the pool reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEntityPool GetBulletPool(this IEntity obj)
        {
            return obj.GetValueUnsafe<IEntityPool>(BulletPool);
        }

        public static ref IEntityPool RefBulletPool(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IEntityPool>(BulletPool);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetBulletPool(this IEntity obj, out IEntityPool value)
		{
			return obj.TryGetValueUnsafe(BulletPool, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddBulletPool(this IEntity obj, IEntityPool value)
		{
			obj.AddValue(BulletPool, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasBulletPool(this IEntity obj)
		{
			return obj.HasValue(BulletPool);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelBulletPool(this IEntity obj)
		{
			return obj.DelValue(BulletPool);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetBulletPool(this IEntity obj, IEntityPool value)
		{
			obj.SetValue(BulletPool, value);
		}

        /// <summary>
        /// BulletVisualContainer is a UnityEngine Transform. HasBulletVisualContainer reports only
        /// whether the key is present, which is separate from Unity's own null check on a destroyed
        /// Transform.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Transform GetBulletVisualContainer(this IEntity obj)
        {
            return obj.GetValueUnsafe<Transform>(BulletVisualContainer);
        }

        public static ref Transform RefBulletVisualContainer(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Transform>(BulletVisualContainer);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetBulletVisualContainer(this IEntity obj, out Transform value)
		{
			return obj.TryGetValueUnsafe(BulletVisualContainer, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddBulletVisualContainer(this IEntity obj, Transform value)
		{
			obj.AddValue(BulletVisualContainer, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasBulletVisualContainer(this IEntity obj)
		{
			return obj.HasValue(BulletVisualContainer);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelBulletVisualContainer(this IEntity obj)
		{
			return obj.DelValue(BulletVisualContainer);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetBulletVisualContainer(this IEntity obj, Transform value)
		{
			obj.SetValue(BulletVisualContainer, value);
		}

        /// <summary>
        /// YuCoTriggerDispatcher is stored under its concrete class rather than an interface, so
        /// Get, Ref and TryGet expose that exact class to callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static YuCoTriggerDispatcher GetBulletTriggerDispatcher(this IEntity obj)
        {
            return obj.GetValueUnsafe<YuCoTriggerDispatcher>(BulletTriggerDispatcher);
        }

        public static ref YuCoTriggerDispatcher RefBulletTriggerDispatcher(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<YuCoTriggerDispatcher>(BulletTriggerDispatcher);
        }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetBulletTriggerDispatcher(this IEntity obj, out YuCoTriggerDispatcher value)
		{
			return obj.TryGetValueUnsafe(BulletTriggerDispatcher, out value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddBulletTriggerDispatcher(this IEntity obj, YuCoTriggerDispatcher value)
		{
			obj.AddValue(BulletTriggerDispatcher, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasBulletTriggerDispatcher(this IEntity obj)
		{
			return obj.HasValue(BulletTriggerDispatcher);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelBulletTriggerDispatcher(this IEntity obj)
		{
			return obj.DelValue(BulletTriggerDispatcher);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetBulletTriggerDispatcher(this IEntity obj, YuCoTriggerDispatcher value)
		{
			obj.SetValue(BulletTriggerDispatcher, value);
		}

        /// <summary>
        /// Only Get and Ref wrap BulletSpeed here. It is a reactive float variable, typed like
        /// Gravity and JumpHeight.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetBulletSpeed(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<float>>(BulletSpeed);
        }

        /// <summary>
        /// Through this ref a caller can replace the whole BulletSpeed variable object. That
        /// differs from changing the float inside the current variable, which anyone holding the
        /// old object would still see.
        /// </summary>
        public static ref IReactiveVariable<float> RefBulletSpeed(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(BulletSpeed);
        }

		#endregion
    }
}
