/*
 * Typed extension methods over IEntity for a set of target and health values, each bound to one
 * key member of AtCoEntityAPI. For most keys the pattern is the same: Get and Ref read through
 * GetValueUnsafe, TryGet reads through TryGetValueUnsafe and reports presence, Has and Del check
 * or remove the key, and Add and Set store a value. No state lives here; every call forwards
 * straight to the entity, so all data stays in the entity's own storage. Nothing in these methods
 * handles an absent key before GetValueUnsafe, so callers unsure of presence can use TryGet, which
 * returns a bool alongside the value.
 */
using System.Runtime.CompilerServices;
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using SolbetorCommon;

namespace AtomicCommon
{
    public static partial class AtCoEntityAPI
    {
        /// <summary>
        /// Reads the target GameObject with TryGetValueUnsafe, whose type argument is inferred from
        /// the out parameter; the bool returned is whatever that call reports, and callers check it
        /// before using value. Target has no Get or Ref accessor beside it, so this is how it is
        /// read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetTarget(this IEntity obj, out GameObject value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.Target, out value);
        
        /// <summary>
        /// The value is passed by ref because AddValue takes a ref argument; since value is this
        /// method's own parameter, the caller's variable cannot be reassigned by AddValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddTarget(this IEntity obj, GameObject value) => 
            obj.AddValue(AtCoEntityAPI.Target, ref value);

        /// <summary>
        /// Has and Del return the bool that HasValue and DelValue give for the Target key, with no
        /// check or side effect of their own.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasTarget(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.Target);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelTarget(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.Target);

        /// <summary>
        /// Set differs from Add only in forwarding to SetValue instead of AddValue; any difference
        /// in how an existing or absent key is treated comes from those entity methods, not from
        /// this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetTarget(this IEntity obj, GameObject value) => 
            obj.SetValue(AtCoEntityAPI.Target, ref value);

        /// <summary>
        /// GetValueUnsafe is given the Transform type explicitly, and this method does no check of
        /// its own, so the type must match what was stored with AddTargetTransform or
        /// SetTargetTransform.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Transform GetTargetTransform(this IEntity obj) => 
            obj.GetValueUnsafe<Transform>(AtCoEntityAPI.TargetTransform);

        /// <summary>
        /// Returns the ref that GetValueUnsafe yields, so an assignment such as
        /// obj.RefTargetTransform() = t writes into the location that ref points to without going
        /// through SetValue.
        /// </summary>
        public static ref Transform RefTargetTransform(this IEntity obj) => 
            ref obj.GetValueUnsafe<Transform>(AtCoEntityAPI.TargetTransform);

        /// <summary>
        /// Same Try pattern as TryGetTarget, for the Transform key; the out type Transform selects
        /// the generic argument of TryGetValueUnsafe.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetTargetTransform(this IEntity obj, out Transform value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.TargetTransform, out value);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddTargetTransform(this IEntity obj, Transform value) => 
            obj.AddValue(AtCoEntityAPI.TargetTransform, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasTargetTransform(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.TargetTransform);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelTargetTransform(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.TargetTransform);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetTargetTransform(this IEntity obj, Transform value) => 
            obj.SetValue(AtCoEntityAPI.TargetTransform, ref value);

        /// <summary>
        /// TargetEntity holds a plain IEntity, a direct link from this entity to another one, with
        /// the type argument given explicitly to GetValueUnsafe.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEntity GetTargetEntity(this IEntity obj) => 
            obj.GetValueUnsafe<IEntity>(AtCoEntityAPI.TargetEntity);

        public static ref IEntity RefTargetEntity(this IEntity obj) => 
            ref obj.GetValueUnsafe<IEntity>(AtCoEntityAPI.TargetEntity);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetTargetEntity(this IEntity obj, out IEntity value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.TargetEntity, out value);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddTargetEntity(this IEntity obj, IEntity value) => 
            obj.AddValue(AtCoEntityAPI.TargetEntity, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasTargetEntity(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.TargetEntity);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelTargetEntity(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.TargetEntity);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetTargetEntity(this IEntity obj, IEntity value) => 
            obj.SetValue(AtCoEntityAPI.TargetEntity, ref value);

        /// <summary>
        /// TargetReactiveEntity stores a reactive container of IEntity rather than the entity
        /// itself; Get returns the container, so code that wants the current target reads it, and
        /// code that reacts to changes subscribes, through the container's own members.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<IEntity> GetTargetReactiveEntity(this IEntity obj) => 
            obj.GetValueUnsafe<IReactiveVariable<IEntity>>(AtCoEntityAPI.TargetReactiveEntity);

        /// <summary>
        /// The ref exposes the slot holding the container, not the target entity; assigning through
        /// it swaps the whole container, and listeners attached to the previous container stay on
        /// that object.
        /// </summary>
        public static ref IReactiveVariable<IEntity> RefTargetReactiveEntity(this IEntity obj) => 
            ref obj.GetValueUnsafe<IReactiveVariable<IEntity>>(AtCoEntityAPI.TargetReactiveEntity);

        /// <summary>
        /// A true result says a container is stored under this key, not that the container
        /// currently points at an entity; its current value has to be read separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetTargetReactiveEntity(this IEntity obj, out IReactiveVariable<IEntity> value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.TargetReactiveEntity, out value);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddTargetReactiveEntity(this IEntity obj, IReactiveVariable<IEntity> value) => 
            obj.AddValue(AtCoEntityAPI.TargetReactiveEntity, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasTargetReactiveEntity(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.TargetReactiveEntity);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelTargetReactiveEntity(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.TargetReactiveEntity);

        /// <summary>
        /// Set hands a new container to the entity; to change which entity is targeted while
        /// keeping existing listeners, write through the container returned by Get instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetTargetReactiveEntity(this IEntity obj, IReactiveVariable<IEntity> value) => 
            obj.SetValue(AtCoEntityAPI.TargetReactiveEntity, ref value);

        /// <summary>
        /// TargetStoppingDistance is stored as an IValue&lt;float&gt;, so callers receive an object
        /// that yields a float rather than the float itself; the meaning and unit of the distance
        /// are set by whatever stores it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IValue<float> GetTargetStoppingDistance(this IEntity obj) => 
            obj.GetValueUnsafe<IValue<float>>(AtCoEntityAPI.TargetStoppingDistance);

        public static ref IValue<float> RefTargetStoppingDistance(this IEntity obj) => 
            ref obj.GetValueUnsafe<IValue<float>>(AtCoEntityAPI.TargetStoppingDistance);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetTargetStoppingDistance(this IEntity obj, out IValue<float> value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.TargetStoppingDistance, out value);
        
        /// <summary>
        /// Because the parameter is the IValue&lt;float&gt; interface, any implementation can be
        /// stored here; readers get back whichever object was added.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddTargetStoppingDistance(this IEntity obj, IValue<float> value) => 
            obj.AddValue(AtCoEntityAPI.TargetStoppingDistance, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasTargetStoppingDistance(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.TargetStoppingDistance);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelTargetStoppingDistance(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.TargetStoppingDistance);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetTargetStoppingDistance(this IEntity obj, IValue<float> value) => 
            obj.SetValue(AtCoEntityAPI.TargetStoppingDistance, ref value);

        /// <summary>
        /// TargetPosition is a reactive Vector3 container; like the other reactive keys, Get hands
        /// back the container itself, so readers see changes made to it by any other holder.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<Vector3> GetTargetPosition(this IEntity obj) => 
            obj.GetValueUnsafe<IReactiveVariable<Vector3>>(AtCoEntityAPI.TargetPosition);

        /// <summary>
        /// Writing through this ref replaces the container, not the Vector3; moving the target
        /// position is done on the container returned by Get.
        /// </summary>
        public static ref IReactiveVariable<Vector3> RefTargetPosition(this IEntity obj) => 
            ref obj.GetValueUnsafe<IReactiveVariable<Vector3>>(AtCoEntityAPI.TargetPosition);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetTargetPosition(this IEntity obj, out IReactiveVariable<Vector3> value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.TargetPosition, out value);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddTargetPosition(this IEntity obj, IReactiveVariable<Vector3> value) => 
            obj.AddValue(AtCoEntityAPI.TargetPosition, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasTargetPosition(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.TargetPosition);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelTargetPosition(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.TargetPosition);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetTargetPosition(this IEntity obj, IReactiveVariable<Vector3> value) => 
            obj.SetValue(AtCoEntityAPI.TargetPosition, ref value);

        /// <summary>
        /// Health is stored as a reactive int container; changing hit points goes through the
        /// returned container, whereas SetHealth or RefHealth replace the container. Nothing in
        /// these accessors relates Health to HealthMax or clamps it: storing a container holding
        /// 150 while HealthMax holds 100 passes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<int> GetHealth(this IEntity obj) => 
            obj.GetValueUnsafe<IReactiveVariable<int>>(AtCoEntityAPI.Health);

        public static ref IReactiveVariable<int> RefHealth(this IEntity obj) => 
            ref obj.GetValueUnsafe<IReactiveVariable<int>>(AtCoEntityAPI.Health);

        /// <summary>
        /// A true result means a health container is stored; its current int may still be zero or
        /// negative, and this method does not look at it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHealth(this IEntity obj, out IReactiveVariable<int> value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.Health, out value);
        
        /// <summary>
        /// The container is forwarded as given; this wrapper makes no null check before calling
        /// AddValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHealth(this IEntity obj, IReactiveVariable<int> value) => 
            obj.AddValue(AtCoEntityAPI.Health, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHealth(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.Health);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHealth(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.Health);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHealth(this IEntity obj, IReactiveVariable<int> value) => 
            obj.SetValue(AtCoEntityAPI.Health, ref value);

        /// <summary>
        /// HealthIsGod is a separate reactive bool; these accessors only store and fetch it, and
        /// nothing here consults it when Health changes or damage is taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<bool> GetHealthIsGod(this IEntity obj) => 
            obj.GetValueUnsafe<IReactiveVariable<bool>>(AtCoEntityAPI.HealthIsGod);

        public static ref IReactiveVariable<bool> RefHealthIsGod(this IEntity obj) => 
            ref obj.GetValueUnsafe<IReactiveVariable<bool>>(AtCoEntityAPI.HealthIsGod);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHealthIsGod(this IEntity obj, out IReactiveVariable<bool> value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.HealthIsGod, out value);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHealthIsGod(this IEntity obj, IReactiveVariable<bool> value) => 
            obj.AddValue(AtCoEntityAPI.HealthIsGod, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHealthIsGod(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.HealthIsGod);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHealthIsGod(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.HealthIsGod);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHealthIsGod(this IEntity obj, IReactiveVariable<bool> value) => 
            obj.SetValue(AtCoEntityAPI.HealthIsGod, ref value);

        /// <summary>
        /// HealthMax uses the same container type as Health, IReactiveVariable&lt;int&gt;, so
        /// mixing up the two accessor families still compiles; only the key member named in each
        /// call keeps them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<int> GetHealthMax(this IEntity obj) => 
            obj.GetValueUnsafe<IReactiveVariable<int>>(AtCoEntityAPI.HealthMax);

        public static ref IReactiveVariable<int> RefHealthMax(this IEntity obj) => 
            ref obj.GetValueUnsafe<IReactiveVariable<int>>(AtCoEntityAPI.HealthMax);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHealthMax(this IEntity obj, out IReactiveVariable<int> value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.HealthMax, out value);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHealthMax(this IEntity obj, IReactiveVariable<int> value) => 
            obj.AddValue(AtCoEntityAPI.HealthMax, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHealthMax(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.HealthMax);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHealthMax(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.HealthMax);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHealthMax(this IEntity obj, IReactiveVariable<int> value) => 
            obj.SetValue(AtCoEntityAPI.HealthMax, ref value);

        /// <summary>
        /// HealthDeathEvent holds a parameterless IEvent; the accessors only store and return it,
        /// and raising or subscribing happens on the returned event object.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent GetHealthDeathEvent(this IEntity obj) => 
            obj.GetValueUnsafe<IEvent>(AtCoEntityAPI.HealthDeathEvent);

        public static ref IEvent RefHealthDeathEvent(this IEntity obj) => 
            ref obj.GetValueUnsafe<IEvent>(AtCoEntityAPI.HealthDeathEvent);

        /// <summary>
        /// Lets code attach to a death event only on entities that carry one, without calling
        /// GetValueUnsafe for a key that may be absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHealthDeathEvent(this IEntity obj, out IEvent value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.HealthDeathEvent, out value);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHealthDeathEvent(this IEntity obj, IEvent value) => 
            obj.AddValue(AtCoEntityAPI.HealthDeathEvent, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHealthDeathEvent(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.HealthDeathEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHealthDeathEvent(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.HealthDeathEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHealthDeathEvent(this IEntity obj, IEvent value) => 
            obj.SetValue(AtCoEntityAPI.HealthDeathEvent, ref value);

        /// <summary>
        /// Same shape as the death-event group, bound to the HealthRestoreEvent key instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent GetHealthRestoreEvent(this IEntity obj) => 
            obj.GetValueUnsafe<IEvent>(AtCoEntityAPI.HealthRestoreEvent);

        public static ref IEvent RefHealthRestoreEvent(this IEntity obj) => 
            ref obj.GetValueUnsafe<IEvent>(AtCoEntityAPI.HealthRestoreEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHealthRestoreEvent(this IEntity obj, out IEvent value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.HealthRestoreEvent, out value);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHealthRestoreEvent(this IEntity obj, IEvent value) => 
            obj.AddValue(AtCoEntityAPI.HealthRestoreEvent, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHealthRestoreEvent(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.HealthRestoreEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHealthRestoreEvent(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.HealthRestoreEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHealthRestoreEvent(this IEntity obj, IEvent value) => 
            obj.SetValue(AtCoEntityAPI.HealthRestoreEvent, ref value);

        /// <summary>
        /// HealthTakeDamageAction stores an IAction&lt;YuCoDamageStruct&gt;, something invoked with
        /// a damage value, while HealthTakeDamageEvent stores an IEvent with the same payload type;
        /// the two are kept under separate keys, and these methods neither invoke nor link them.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IAction<YuCoDamageStruct> GetHealthTakeDamageAction(this IEntity obj) => 
            obj.GetValueUnsafe<IAction<YuCoDamageStruct>>(AtCoEntityAPI.HealthTakeDamageAction);

        public static ref IAction<YuCoDamageStruct> RefHealthTakeDamageAction(this IEntity obj) => 
            ref obj.GetValueUnsafe<IAction<YuCoDamageStruct>>(AtCoEntityAPI.HealthTakeDamageAction);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHealthTakeDamageAction(this IEntity obj, out IAction<YuCoDamageStruct> value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.HealthTakeDamageAction, out value);
        
        /// <summary>
        /// Adding the action only stores the object; it is not called here, so damage is applied
        /// only when some caller fetches it and invokes it with a YuCoDamageStruct.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHealthTakeDamageAction(this IEntity obj, IAction<YuCoDamageStruct> value) => 
            obj.AddValue(AtCoEntityAPI.HealthTakeDamageAction, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHealthTakeDamageAction(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.HealthTakeDamageAction);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHealthTakeDamageAction(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.HealthTakeDamageAction);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHealthTakeDamageAction(this IEntity obj, IAction<YuCoDamageStruct> value) => 
            obj.SetValue(AtCoEntityAPI.HealthTakeDamageAction, ref value);

        /// <summary>
        /// The damage event carries a YuCoDamageStruct payload, unlike the parameterless death and
        /// restore events, so handlers on the returned event receive that struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent<YuCoDamageStruct> GetHealthTakeDamageEvent(this IEntity obj) => 
            obj.GetValueUnsafe<IEvent<YuCoDamageStruct>>(AtCoEntityAPI.HealthTakeDamageEvent);

        public static ref IEvent<YuCoDamageStruct> RefHealthTakeDamageEvent(this IEntity obj) => 
            ref obj.GetValueUnsafe<IEvent<YuCoDamageStruct>>(AtCoEntityAPI.HealthTakeDamageEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHealthTakeDamageEvent(this IEntity obj, out IEvent<YuCoDamageStruct> value) =>
            obj.TryGetValueUnsafe(AtCoEntityAPI.HealthTakeDamageEvent, out value);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHealthTakeDamageEvent(this IEntity obj, IEvent<YuCoDamageStruct> value) => 
            obj.AddValue(AtCoEntityAPI.HealthTakeDamageEvent, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHealthTakeDamageEvent(this IEntity obj) => 
            obj.HasValue(AtCoEntityAPI.HealthTakeDamageEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHealthTakeDamageEvent(this IEntity obj) =>
            obj.DelValue(AtCoEntityAPI.HealthTakeDamageEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHealthTakeDamageEvent(this IEntity obj, IEvent<YuCoDamageStruct> value) => 
            obj.SetValue(AtCoEntityAPI.HealthTakeDamageEvent, ref value);

        /// <summary>
        /// HealthDeathBeforeHandlerEvent is another parameterless IEvent under its own key, read
        /// with an explicit IEvent type argument to GetValueUnsafe.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent GetHealthDeathBeforeHandlerEvent(this IEntity obj) => 
            obj.GetValueUnsafe<IEvent>(AtCoEntityAPI.HealthDeathBeforeHandlerEvent);

        /// <summary>
        /// Assigning through this ref replaces the stored event object, so handlers already
        /// attached to the previous event remain on that object and are not carried over.
        /// </summary>
        public static ref IEvent RefHealthDeathBeforeHandlerEvent(this IEntity obj) => 
            ref obj.GetValueUnsafe<IEvent>(AtCoEntityAPI.HealthDeathBeforeHandlerEvent);

    }
}
