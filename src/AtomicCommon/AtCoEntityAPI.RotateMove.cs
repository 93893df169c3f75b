/*
 * Gives IEntity typed extension accessors for rotation and movement data: conditions as
 * IExpression<bool>, requests and events carrying a Vector3, speeds and multipliers as
 * IReactiveVariable<float>, a computed IValue<float>, a rotate-type enum and an is-rotating flag.
 * Each method is a one-line forward to one of the entity's calls (GetValueUnsafe,
 * TryGetValueUnsafe, AddValue, HasValue, DelValue or SetValue) with a fixed key and, where
 * generic, a fixed type argument. The entity owns all the state and these methods hold none. Get
 * and Ref read whatever is stored under a key, so where presence is not certain, a caller can
 * check first with Has or TryGet.
 */
using System.Runtime.CompilerServices;
using AtomicCommon;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using SolbetorCommon;

namespace AtomicCommon
{
    /// <summary>
    /// 
    /// <para>Define custom api for using {AtCo} with IEntity</para>
    /// 
    /// </summary>
    public static partial class AtCoEntityAPI
    {
        /// <summary>
        /// Stores an IEvent&lt;YuCoHearStruct&gt; under the HearEvent key through SetValue. The
        /// YuCoHearStruct type argument fixes the payload the event carries, so code reading this
        /// key should ask for the same IEvent&lt;YuCoHearStruct&gt; type to match what is stored
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHearEvent(this IEntity obj, IEvent<YuCoHearStruct> value)
        {
            obj.SetValue(HearEvent, value);
        }

        /// <summary>
        /// Reads the rotate condition through GetValueUnsafe and returns a copy of the stored
        /// interface reference. The copy points at the same IExpression&lt;bool&gt; object the
        /// entity holds, so the caller evaluates the live condition. Reassigning the returned
        /// variable does not change what the entity stores; use Set or Ref for that.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IExpression<bool> GetRotateCondition(this IEntity obj)
        {
            return obj.GetValueUnsafe<IExpression<bool>>(RotateCondition);
        }

        /// <summary>
        /// Returns the reference that GetValueUnsafe yields rather than a copy. An assignment
        /// through it, such as RefRotateCondition(e) = expr, writes straight into the entity's slot
        /// for this key without calling SetValue. That makes it the only accessor here that can
        /// swap the stored object in place.
        /// </summary>
        public static ref IExpression<bool> RefRotateCondition(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IExpression<bool>>(RotateCondition);
        }

        /// <summary>
        /// Forwards to TryGetValueUnsafe and returns its bool unchanged. The out value is filled by
        /// that call, so callers should read value only when the result is true. What it holds on
        /// false is decided by TryGetValueUnsafe, not by this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetRotateCondition(this IEntity obj, out IExpression<bool> value)
        {
            return obj.TryGetValueUnsafe<IExpression<bool>>(RotateCondition, out value);
        }

        /// <summary>
        /// Goes through AddValue rather than SetValue. These are separate entity calls, and this
        /// wrapper adds no check of its own for a key that is already present, so the outcome in
        /// that case is whatever AddValue does.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddRotateCondition(this IEntity obj, IExpression<bool> value)
        {
            obj.AddValue(RotateCondition, value);
        }

        /// <summary>
        /// Reports only whether the key is present, via the non-generic HasValue. Because no type
        /// argument is passed, this call cannot confirm that the stored object is an
        /// IExpression&lt;bool&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasRotateCondition(this IEntity obj)
        {
            return obj.HasValue(RotateCondition);
        }

        /// <summary>
        /// Removes the key through DelValue and passes its bool result back without interpreting
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelRotateCondition(this IEntity obj)
        {
            return obj.DelValue(RotateCondition);
        }

        /// <summary>
        /// Once SetValue has replaced the stored reference, later Get and Ref calls see the new
        /// expression. A caller that copied the old expression out earlier with Get still holds the
        /// old object.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetRotateCondition(this IEntity obj, IExpression<bool> value)
        {
            obj.SetValue(RotateCondition, value);
        }

        /// <summary>
        /// The rotate request carries a Vector3 payload, the same type as the move request. The two
        /// are told apart only by the RotateRequest and MoveRequest keys, so calling one accessor
        /// in place of the other still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IRequest<Vector3> GetRotateRequest(this IEntity obj)
        {
            return obj.GetValueUnsafe<IRequest<Vector3>>(RotateRequest);
        }

        /// <summary>
        /// Gives the same by-reference slot access as RefRotateCondition, typed to
        /// IRequest&lt;Vector3&gt;. Assigning through it replaces the request object the entity
        /// stores under RotateRequest.
        /// </summary>
        public static ref IRequest<Vector3> RefRotateRequest(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IRequest<Vector3>>(RotateRequest);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetRotateRequest(this IEntity obj, out IRequest<Vector3> value)
        {
            return obj.TryGetValueUnsafe<IRequest<Vector3>>(RotateRequest, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddRotateRequest(this IEntity obj, IRequest<Vector3> value)
        {
            obj.AddValue(RotateRequest, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasRotateRequest(this IEntity obj)
        {
            return obj.HasValue(RotateRequest);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelRotateRequest(this IEntity obj)
        {
            return obj.DelValue(RotateRequest);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetRotateRequest(this IEntity obj, IRequest<Vector3> value)
        {
            obj.SetValue(RotateRequest, value);
        }

        /// <summary>
        /// Rotate and move events both use IEvent&lt;Vector3&gt;, so, as with the requests, only
        /// the key decides which event slot is read. Subscribers reached through the returned
        /// object are attached to the entity's own event instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent<Vector3> GetRotateEvent(this IEntity obj)
        {
            return obj.GetValueUnsafe<IEvent<Vector3>>(RotateEvent);
        }

        public static ref IEvent<Vector3> RefRotateEvent(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IEvent<Vector3>>(RotateEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetRotateEvent(this IEntity obj, out IEvent<Vector3> value)
        {
            return obj.TryGetValueUnsafe<IEvent<Vector3>>(RotateEvent, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddRotateEvent(this IEntity obj, IEvent<Vector3> value)
        {
            obj.AddValue(RotateEvent, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasRotateEvent(this IEntity obj)
        {
            return obj.HasValue(RotateEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelRotateEvent(this IEntity obj)
        {
            return obj.DelValue(RotateEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetRotateEvent(this IEntity obj, IEvent<Vector3> value)
        {
            obj.SetValue(RotateEvent, value);
        }

        /// <summary>
        /// RotateSpeed, RotateSpeedMultiplier and MoveSpeed all store
        /// IReactiveVariable&lt;float&gt;, so the compiler cannot catch a call that reads one key
        /// when another is meant. The returned variable is the entity's own object, so any change
        /// made through it is seen by the entity without a Set call.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetRotateSpeed(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<float>>(RotateSpeed);
        }

        public static ref IReactiveVariable<float> RefRotateSpeed(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(RotateSpeed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetRotateSpeed(this IEntity obj, out IReactiveVariable<float> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<float>>(RotateSpeed, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddRotateSpeed(this IEntity obj, IReactiveVariable<float> value)
        {
            obj.AddValue(RotateSpeed, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasRotateSpeed(this IEntity obj)
        {
            return obj.HasValue(RotateSpeed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelRotateSpeed(this IEntity obj)
        {
            return obj.DelValue(RotateSpeed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetRotateSpeed(this IEntity obj, IReactiveVariable<float> value)
        {
            obj.SetValue(RotateSpeed, value);
        }

        /// <summary>
        /// The multiplier is a separate object under its own key. Replacing it through Set or Ref
        /// leaves the RotateSpeed variable untouched, and the reverse also holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetRotateSpeedMultiplier(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<float>>(RotateSpeedMultiplier);
        }

        public static ref IReactiveVariable<float> RefRotateSpeedMultiplier(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(RotateSpeedMultiplier);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetRotateSpeedMultiplier(this IEntity obj, out IReactiveVariable<float> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<float>>(RotateSpeedMultiplier, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddRotateSpeedMultiplier(this IEntity obj, IReactiveVariable<float> value)
        {
            obj.AddValue(RotateSpeedMultiplier, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasRotateSpeedMultiplier(this IEntity obj)
        {
            return obj.HasValue(RotateSpeedMultiplier);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelRotateSpeedMultiplier(this IEntity obj)
        {
            return obj.DelValue(RotateSpeedMultiplier);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetRotateSpeedMultiplier(this IEntity obj, IReactiveVariable<float> value)
        {
            obj.SetValue(RotateSpeedMultiplier, value);
        }

        /// <summary>
        /// Exposes the computed speed through the IValue&lt;float&gt; interface, not the
        /// reactive-variable interface used for speed and multiplier. To change what it yields,
        /// store a different IValue&lt;float&gt; with Set or assign through Ref. How its number is
        /// produced is up to the stored object, not these accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IValue<float> GetRotateSpeedComputed(this IEntity obj)
        {
            return obj.GetValueUnsafe<IValue<float>>(RotateSpeedComputed);
        }

        public static ref IValue<float> RefRotateSpeedComputed(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IValue<float>>(RotateSpeedComputed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetRotateSpeedComputed(this IEntity obj, out IValue<float> value)
        {
            return obj.TryGetValueUnsafe<IValue<float>>(RotateSpeedComputed, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddRotateSpeedComputed(this IEntity obj, IValue<float> value)
        {
            obj.AddValue(RotateSpeedComputed, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasRotateSpeedComputed(this IEntity obj)
        {
            return obj.HasValue(RotateSpeedComputed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelRotateSpeedComputed(this IEntity obj)
        {
            return obj.DelValue(RotateSpeedComputed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetRotateSpeedComputed(this IEntity obj, IValue<float> value)
        {
            obj.SetValue(RotateSpeedComputed, value);
        }

        /// <summary>
        /// Holds the rotation mode as a reactive AtCoRotateEnum variable. These accessors pass the
        /// enum through as-is and do not interpret its members.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<AtCoRotateEnum> GetRotateType(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<AtCoRotateEnum>>(RotateType);
        }

        public static ref IReactiveVariable<AtCoRotateEnum> RefRotateType(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<AtCoRotateEnum>>(RotateType);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetRotateType(this IEntity obj, out IReactiveVariable<AtCoRotateEnum> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<AtCoRotateEnum>>(RotateType, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddRotateType(this IEntity obj, IReactiveVariable<AtCoRotateEnum> value)
        {
            obj.AddValue(RotateType, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasRotateType(this IEntity obj)
        {
            return obj.HasValue(RotateType);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelRotateType(this IEntity obj)
        {
            return obj.DelValue(RotateType);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetRotateType(this IEntity obj, IReactiveVariable<AtCoRotateEnum> value)
        {
            obj.SetValue(RotateType, value);
        }

        /// <summary>
        /// A reactive bool under the IsRotating key. Nothing in these accessors ties it to
        /// RotateEvent or RotateRequest, so keeping it consistent with them is left to whatever
        /// code writes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<bool> GetIsRotating(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<bool>>(IsRotating);
        }

        public static ref IReactiveVariable<bool> RefIsRotating(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<bool>>(IsRotating);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetIsRotating(this IEntity obj, out IReactiveVariable<bool> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<bool>>(IsRotating, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddIsRotating(this IEntity obj, IReactiveVariable<bool> value)
        {
            obj.AddValue(IsRotating, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasIsRotating(this IEntity obj)
        {
            return obj.HasValue(IsRotating);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelIsRotating(this IEntity obj)
        {
            return obj.DelValue(IsRotating);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetIsRotating(this IEntity obj, IReactiveVariable<bool> value)
        {
            obj.SetValue(IsRotating, value);
        }

        /// <summary>
        /// The move accessors mirror the rotate ones but use the Move keys. A condition stored here
        /// is independent of RotateCondition even though both are IExpression&lt;bool&gt;, so
        /// changing one never affects the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IExpression<bool> GetMoveCondition(this IEntity obj)
        {
            return obj.GetValueUnsafe<IExpression<bool>>(MoveCondition);
        }

        public static ref IExpression<bool> RefMoveCondition(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IExpression<bool>>(MoveCondition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetMoveCondition(this IEntity obj, out IExpression<bool> value)
        {
            return obj.TryGetValueUnsafe<IExpression<bool>>(MoveCondition, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddMoveCondition(this IEntity obj, IExpression<bool> value)
        {
            obj.AddValue(MoveCondition, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasMoveCondition(this IEntity obj)
        {
            return obj.HasValue(MoveCondition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelMoveCondition(this IEntity obj)
        {
            return obj.DelValue(MoveCondition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetMoveCondition(this IEntity obj, IExpression<bool> value)
        {
            obj.SetValue(MoveCondition, value);
        }

        /// <summary>
        /// Returns the shared IRequest&lt;Vector3&gt; object, so work pushed into it through this
        /// reference reaches the entity's move request directly, with no Set call needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IRequest<Vector3> GetMoveRequest(this IEntity obj)
        {
            return obj.GetValueUnsafe<IRequest<Vector3>>(MoveRequest);
        }

        public static ref IRequest<Vector3> RefMoveRequest(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IRequest<Vector3>>(MoveRequest);
        }

        /// <summary>
        /// As with the rotate TryGet methods, the bool comes straight from TryGetValueUnsafe, and
        /// value is meaningful only when that bool is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetMoveRequest(this IEntity obj, out IRequest<Vector3> value)
        {
            return obj.TryGetValueUnsafe<IRequest<Vector3>>(MoveRequest, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddMoveRequest(this IEntity obj, IRequest<Vector3> value)
        {
            obj.AddValue(MoveRequest, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasMoveRequest(this IEntity obj)
        {
            return obj.HasValue(MoveRequest);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelMoveRequest(this IEntity obj)
        {
            return obj.DelValue(MoveRequest);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetMoveRequest(this IEntity obj, IRequest<Vector3> value)
        {
            obj.SetValue(MoveRequest, value);
        }

        /// <summary>
        /// Same event type as RotateEvent. A handler attached through this object reacts only to
        /// move events, because the slot is chosen by the MoveEvent key.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent<Vector3> GetMoveEvent(this IEntity obj)
        {
            return obj.GetValueUnsafe<IEvent<Vector3>>(MoveEvent);
        }

        public static ref IEvent<Vector3> RefMoveEvent(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IEvent<Vector3>>(MoveEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetMoveEvent(this IEntity obj, out IEvent<Vector3> value)
        {
            return obj.TryGetValueUnsafe<IEvent<Vector3>>(MoveEvent, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddMoveEvent(this IEntity obj, IEvent<Vector3> value)
        {
            obj.AddValue(MoveEvent, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasMoveEvent(this IEntity obj)
        {
            return obj.HasValue(MoveEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelMoveEvent(this IEntity obj)
        {
            return obj.DelValue(MoveEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetMoveEvent(this IEntity obj, IEvent<Vector3> value)
        {
            obj.SetValue(MoveEvent, value);
        }

        /// <summary>
        /// The move speed is the entity's own reactive variable. A value changed through the
        /// returned object is seen by every other holder of that object, while Set or Ref replaces
        /// the object itself for later reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetMoveSpeed(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<float>>(MoveSpeed);
        }

        public static ref IReactiveVariable<float> RefMoveSpeed(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(MoveSpeed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetMoveSpeed(this IEntity obj, out IReactiveVariable<float> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<float>>(MoveSpeed, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddMoveSpeed(this IEntity obj, IReactiveVariable<float> value)
        {
            obj.AddValue(MoveSpeed, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasMoveSpeed(this IEntity obj)
        {
            return obj.HasValue(MoveSpeed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelMoveSpeed(this IEntity obj)
        {
            return obj.DelValue(MoveSpeed);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetMoveSpeed(this IEntity obj, IReactiveVariable<float> value)
        {
            obj.SetValue(MoveSpeed, value);
        }

        /// <summary>
        /// Reads the move multiplier as a live IReactiveVariable&lt;float&gt; reference. Its value
        /// can be changed through the returned object without storing anything new under the key.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<float> GetMoveSpeedMultiplier(this IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<float>>(MoveSpeedMultiplier);
        }

        public static ref IReactiveVariable<float> RefMoveSpeedMultiplier(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IReactiveVariable<float>>(MoveSpeedMultiplier);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetMoveSpeedMultiplier(this IEntity obj, out IReactiveVariable<float> value)
        {
            return obj.TryGetValueUnsafe<IReactiveVariable<float>>(MoveSpeedMultiplier, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddMoveSpeedMultiplier(this IEntity obj, IReactiveVariable<float> value)
        {
            obj.AddValue(MoveSpeedMultiplier, value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasMoveSpeedMultiplier(this IEntity obj)
        {
            return obj.HasValue(MoveSpeedMultiplier);
        }

        /// <summary>
        /// Removing the move multiplier does not touch MoveSpeed, which is stored under its own
        /// key. The bool from DelValue is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelMoveSpeedMultiplier(this IEntity obj)
        {
            return obj.DelValue(MoveSpeedMultiplier);
        }
    }
}
