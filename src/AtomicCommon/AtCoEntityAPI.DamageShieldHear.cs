/*
 * Gives entities typed access to a group of damage, shield, health-handler and hearing values,
 * each stored in the entity under its own key. Every method here is a one-line extension on
 * IEntity that forwards to the entity's generic store. Get and Ref read, TryGet reads and reports
 * whether the key is present, Add and Set store, Has tests for presence and Del removes. The
 * methods keep no state of their own, so all data lives in the entity and every reader and writer
 * of a key works on the same stored entry. The type argument written at each call fixes how that
 * entry is read, and the parameter types of the writers match those return types key by key.
 */
namespace AtomicCommon
{
    using Atomic.Entities;
    using System.Runtime.CompilerServices;

    public static partial class AtCoEntityAPI
    {
        /// <summary>
        /// The AggressiveInlining hint asks the JIT to inline these one-line wrappers, so calling
        /// them should cost about the same as calling the entity's generic methods with the key
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHealthDeathBeforeHandlerEvent(this IEntity obj, out Atomic.Elements.IEvent value)
        {
            // TryGet checks and reads in one call to the entity. Use value only after the returned
            // bool is true, because what it holds on a miss is decided by TryGetValueUnsafe, not
            // here.
            return obj.TryGetValueUnsafe<Atomic.Elements.IEvent>(HealthDeathBeforeHandlerEvent, out value);
        }
        
        /// <summary>
        /// Add and Set both store an event under the same key and differ only in the entity method
        /// they call. Choose between them according to that method's behaviour when the key is
        /// already present.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHealthDeathBeforeHandlerEvent(this IEntity obj, Atomic.Elements.IEvent value)
        {
            obj.AddValue(HealthDeathBeforeHandlerEvent, value);
        }
        
        /// <summary>
        /// Has only reports presence. Following it with Get makes two calls into the entity, where
        /// TryGet needs one.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHealthDeathBeforeHandlerEvent(this IEntity obj)
        {
            return obj.HasValue(HealthDeathBeforeHandlerEvent);
        }
        
        /// <summary>
        /// The bool from DelValue is passed back unchanged. Code that fetched the event before it
        /// was removed still holds its own reference to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHealthDeathBeforeHandlerEvent(this IEntity obj)
        {
            return obj.DelValue(HealthDeathBeforeHandlerEvent);
        }
        
        /// <summary>
        /// After Set, code that fetched the earlier object still holds that old object, not the new
        /// one. Fetch it again after a replacement.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHealthDeathBeforeHandlerEvent(this IEntity obj, Atomic.Elements.IEvent value)
        {
            obj.SetValue(HealthDeathBeforeHandlerEvent, value);
        }
        
        /// <summary>
        /// HealthDeathAfterHandlerEvent is a separate key from HealthDeathBeforeHandlerEvent, so
        /// each must be stored on its own. Nothing in these accessors raises the two events or
        /// decides their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IEvent GetHealthDeathAfterHandlerEvent(this IEntity obj)
        {
            // Get makes no presence check of its own. Call Has or use TryGet first when the entity
            // may lack this key.
            return obj.GetValueUnsafe<Atomic.Elements.IEvent>(HealthDeathAfterHandlerEvent);
        }
        
        /// <summary>
        /// Ref returns a reference to the location GetValueUnsafe gives back. Assigning through it
        /// writes there directly and bypasses SetValue.
        /// </summary>
        public static ref Atomic.Elements.IEvent RefHealthDeathAfterHandlerEvent(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IEvent>(HealthDeathAfterHandlerEvent);
        }
        
        /// <summary>
        /// On a true result, value is the same entry that Get would return for this key.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHealthDeathAfterHandlerEvent(this IEntity obj, out Atomic.Elements.IEvent value)
        {
            return obj.TryGetValueUnsafe<Atomic.Elements.IEvent>(HealthDeathAfterHandlerEvent, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHealthDeathAfterHandlerEvent(this IEntity obj, Atomic.Elements.IEvent value)
        {
            // The argument's type matches what the getters of this key read back, so storing
            // through this wrapper keeps reads and writes consistent.
            obj.AddValue(HealthDeathAfterHandlerEvent, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHealthDeathAfterHandlerEvent(this IEntity obj)
        {
            return obj.HasValue(HealthDeathAfterHandlerEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHealthDeathAfterHandlerEvent(this IEntity obj)
        {
            // After a successful Del, Has for this key returns whatever HasValue reports, and Get
            // is no longer backed by a stored entry. Prefer TryGet there.
            return obj.DelValue(HealthDeathAfterHandlerEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHealthDeathAfterHandlerEvent(this IEntity obj, Atomic.Elements.IEvent value)
        {
            obj.SetValue(HealthDeathAfterHandlerEvent, value);
        }
        
        /// <summary>
        /// HealthRestoreHandlerEvent is a plain IEvent with no payload, like the two death handler
        /// events. Anything about the restore itself has to be read from elsewhere on the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IEvent GetHealthRestoreHandlerEvent(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IEvent>(HealthRestoreHandlerEvent);
        }
        
        /// <summary>
        /// Ref can swap the stored restore event in place, which callers that cache the event
        /// through Get will not notice.
        /// </summary>
        public static ref Atomic.Elements.IEvent RefHealthRestoreHandlerEvent(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IEvent>(HealthRestoreHandlerEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHealthRestoreHandlerEvent(this IEntity obj, out Atomic.Elements.IEvent value)
        {
            return obj.TryGetValueUnsafe<Atomic.Elements.IEvent>(HealthRestoreHandlerEvent, out value);
        }
        
        /// <summary>
        /// Storing the restore event does not touch the death handler keys, since each uses its own
        /// key.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHealthRestoreHandlerEvent(this IEntity obj, Atomic.Elements.IEvent value)
        {
            obj.AddValue(HealthRestoreHandlerEvent, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHealthRestoreHandlerEvent(this IEntity obj)
        {
            return obj.HasValue(HealthRestoreHandlerEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHealthRestoreHandlerEvent(this IEntity obj)
        {
            return obj.DelValue(HealthRestoreHandlerEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHealthRestoreHandlerEvent(this IEntity obj, Atomic.Elements.IEvent value)
        {
            obj.SetValue(HealthRestoreHandlerEvent, value);
        }
        
        /// <summary>
        /// Damage is stored as an IReactiveVariable&lt;int&gt; wrapper rather than a bare int.
        /// Nothing here bounds the number, so negative or very large damage passes through
        /// unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IReactiveVariable<int> GetDamage(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(Damage);
        }
        
        /// <summary>
        /// Assigning through this ref replaces the whole wrapper, not the number inside it. Holders
        /// of the old wrapper keep seeing the old one.
        /// </summary>
        public static ref Atomic.Elements.IReactiveVariable<int> RefDamage(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(Damage);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetDamage(this IEntity obj, out Atomic.Elements.IReactiveVariable<int> value)
        {
            // A true result yields the wrapper; the int itself still has to be read from that
            // wrapper.
            return obj.TryGetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(Damage, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddDamage(this IEntity obj, Atomic.Elements.IReactiveVariable<int> value)
        {
            obj.AddValue(Damage, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasDamage(this IEntity obj)
        {
            return obj.HasValue(Damage);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelDamage(this IEntity obj)
        {
            return obj.DelValue(Damage);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetDamage(this IEntity obj, Atomic.Elements.IReactiveVariable<int> value)
        {
            // Set swaps the wrapper object. To change the damage while keeping existing holders of
            // the wrapper in step, change the value inside the wrapper returned by Get instead.
            obj.SetValue(Damage, value);
        }
        
        /// <summary>
        /// TakeDamageEvent carries a YuCoDamageStruct, the same payload type used by
        /// ShieldTakeDamageAction and ShieldTakeDamageEvent. One damage value can therefore be
        /// handed between all three without conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct> GetTakeDamageEvent(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct>>(TakeDamageEvent);
        }
        
        /// <summary>
        /// Replacing the event through this ref drops the stored object for later readers. Anything
        /// already attached to the old event stays with that old object.
        /// </summary>
        public static ref Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct> RefTakeDamageEvent(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct>>(TakeDamageEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetTakeDamageEvent(this IEntity obj, out Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct> value)
        {
            return obj.TryGetValueUnsafe<Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct>>(TakeDamageEvent, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddTakeDamageEvent(this IEntity obj, Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct> value)
        {
            // Storing a TakeDamageEvent does not create the shield damage keys; each is added on
            // its own.
            obj.AddValue(TakeDamageEvent, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasTakeDamageEvent(this IEntity obj)
        {
            return obj.HasValue(TakeDamageEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelTakeDamageEvent(this IEntity obj)
        {
            return obj.DelValue(TakeDamageEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetTakeDamageEvent(this IEntity obj, Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct> value)
        {
            obj.SetValue(TakeDamageEvent, value);
        }
        
        /// <summary>
        /// DamageSource wraps a UnityEngine.Transform. A destroyed Unity object compares equal to
        /// null through Unity's overloaded == operator, so check the wrapped Transform that way
        /// before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IReactiveVariable<UnityEngine.Transform> GetDamageSource(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<UnityEngine.Transform>>(DamageSource);
        }
        
        public static ref Atomic.Elements.IReactiveVariable<UnityEngine.Transform> RefDamageSource(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<UnityEngine.Transform>>(DamageSource);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetDamageSource(this IEntity obj, out Atomic.Elements.IReactiveVariable<UnityEngine.Transform> value)
        {
            // A true result only means the wrapper is present. The Transform inside it may still
            // be null or destroyed.
            return obj.TryGetValueUnsafe<Atomic.Elements.IReactiveVariable<UnityEngine.Transform>>(DamageSource, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddDamageSource(this IEntity obj, Atomic.Elements.IReactiveVariable<UnityEngine.Transform> value)
        {
            obj.AddValue(DamageSource, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasDamageSource(this IEntity obj)
        {
            return obj.HasValue(DamageSource);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelDamageSource(this IEntity obj)
        {
            return obj.DelValue(DamageSource);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetDamageSource(this IEntity obj, Atomic.Elements.IReactiveVariable<UnityEngine.Transform> value)
        {
            // Set replaces the wrapper itself. Pointing damage at a new source without swapping
            // wrappers means changing the Transform inside the existing wrapper.
            obj.SetValue(DamageSource, value);
        }
        
        /// <summary>
        /// ShieldEnabled is independent of Shield and ShieldMax. None of these accessors consult
        /// it, so reading Shield says nothing about whether the shield is on.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IReactiveVariable<bool> GetShieldEnabled(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<bool>>(ShieldEnabled);
        }
        
        public static ref Atomic.Elements.IReactiveVariable<bool> RefShieldEnabled(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<bool>>(ShieldEnabled);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetShieldEnabled(this IEntity obj, out Atomic.Elements.IReactiveVariable<bool> value)
        {
            return obj.TryGetValueUnsafe<Atomic.Elements.IReactiveVariable<bool>>(ShieldEnabled, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddShieldEnabled(this IEntity obj, Atomic.Elements.IReactiveVariable<bool> value)
        {
            // Adding ShieldEnabled does not add Shield or ShieldMax. An entity can hold any subset
            // of the three.
            obj.AddValue(ShieldEnabled, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasShieldEnabled(this IEntity obj)
        {
            return obj.HasValue(ShieldEnabled);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelShieldEnabled(this IEntity obj)
        {
            return obj.DelValue(ShieldEnabled);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetShieldEnabled(this IEntity obj, Atomic.Elements.IReactiveVariable<bool> value)
        {
            obj.SetValue(ShieldEnabled, value);
        }
        
        /// <summary>
        /// Shield and ShieldMax are two separate int wrappers, and nothing here keeps Shield within
        /// 0 to ShieldMax. For example, Shield 150 with ShieldMax 100 is stored exactly as given,
        /// so any clamping belongs to the code that writes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IReactiveVariable<int> GetShield(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(Shield);
        }
        
        public static ref Atomic.Elements.IReactiveVariable<int> RefShield(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(Shield);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetShield(this IEntity obj, out Atomic.Elements.IReactiveVariable<int> value)
        {
            // A true result gives the current shield wrapper. Compare its number with ShieldMax
            // yourself, since no relation between them is enforced here.
            return obj.TryGetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(Shield, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddShield(this IEntity obj, Atomic.Elements.IReactiveVariable<int> value)
        {
            obj.AddValue(Shield, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasShield(this IEntity obj)
        {
            return obj.HasValue(Shield);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelShield(this IEntity obj)
        {
            return obj.DelValue(Shield);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetShield(this IEntity obj, Atomic.Elements.IReactiveVariable<int> value)
        {
            obj.SetValue(Shield, value);
        }
        
        /// <summary>
        /// ShieldMax is only a stored number. Changing it does not adjust Shield through these
        /// accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IReactiveVariable<int> GetShieldMax(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(ShieldMax);
        }
        
        public static ref Atomic.Elements.IReactiveVariable<int> RefShieldMax(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(ShieldMax);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetShieldMax(this IEntity obj, out Atomic.Elements.IReactiveVariable<int> value)
        {
            // TryGetShieldMax is the way to read the cap when an entity may carry a shield without
            // one, because GetShieldMax has no presence check.
            return obj.TryGetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(ShieldMax, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddShieldMax(this IEntity obj, Atomic.Elements.IReactiveVariable<int> value)
        {
            obj.AddValue(ShieldMax, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasShieldMax(this IEntity obj)
        {
            return obj.HasValue(ShieldMax);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelShieldMax(this IEntity obj)
        {
            return obj.DelValue(ShieldMax);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetShieldMax(this IEntity obj, Atomic.Elements.IReactiveVariable<int> value)
        {
            obj.SetValue(ShieldMax, value);
        }
        
        /// <summary>
        /// ShieldTakeDamageAction is an IAction under its own key, apart from
        /// ShieldTakeDamageEvent. Storing one does not make anything reachable through the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IAction<SolbetorCommon.YuCoDamageStruct> GetShieldTakeDamageAction(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IAction<SolbetorCommon.YuCoDamageStruct>>(ShieldTakeDamageAction);
        }
        
        public static ref Atomic.Elements.IAction<SolbetorCommon.YuCoDamageStruct> RefShieldTakeDamageAction(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IAction<SolbetorCommon.YuCoDamageStruct>>(ShieldTakeDamageAction);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetShieldTakeDamageAction(this IEntity obj, out Atomic.Elements.IAction<SolbetorCommon.YuCoDamageStruct> value)
        {
            // A false result means no shield damage action is stored under this key. Calling the
            // Get variant instead would give no such signal.
            return obj.TryGetValueUnsafe<Atomic.Elements.IAction<SolbetorCommon.YuCoDamageStruct>>(ShieldTakeDamageAction, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddShieldTakeDamageAction(this IEntity obj, Atomic.Elements.IAction<SolbetorCommon.YuCoDamageStruct> value)
        {
            obj.AddValue(ShieldTakeDamageAction, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasShieldTakeDamageAction(this IEntity obj)
        {
            return obj.HasValue(ShieldTakeDamageAction);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelShieldTakeDamageAction(this IEntity obj)
        {
            return obj.DelValue(ShieldTakeDamageAction);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetShieldTakeDamageAction(this IEntity obj, Atomic.Elements.IAction<SolbetorCommon.YuCoDamageStruct> value)
        {
            obj.SetValue(ShieldTakeDamageAction, value);
        }
        
        /// <summary>
        /// ShieldTakeDamageEvent shares the YuCoDamageStruct payload with TakeDamageEvent, yet it
        /// is a different key. Raising or subscribing to one has no effect on the other through
        /// these accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct> GetShieldTakeDamageEvent(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct>>(ShieldTakeDamageEvent);
        }
        
        public static ref Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct> RefShieldTakeDamageEvent(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct>>(ShieldTakeDamageEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetShieldTakeDamageEvent(this IEntity obj, out Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct> value)
        {
            return obj.TryGetValueUnsafe<Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct>>(ShieldTakeDamageEvent, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddShieldTakeDamageEvent(this IEntity obj, Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct> value)
        {
            // Adding this event does not require ShieldTakeDamageAction to be present; the two
            // keys are stored independently.
            obj.AddValue(ShieldTakeDamageEvent, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasShieldTakeDamageEvent(this IEntity obj)
        {
            return obj.HasValue(ShieldTakeDamageEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelShieldTakeDamageEvent(this IEntity obj)
        {
            return obj.DelValue(ShieldTakeDamageEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetShieldTakeDamageEvent(this IEntity obj, Atomic.Elements.IEvent<SolbetorCommon.YuCoDamageStruct> value)
        {
            obj.SetValue(ShieldTakeDamageEvent, value);
        }
        
        /// <summary>
        /// HearAction takes a YuCoHearStruct and lives under its own key, separate from HearEvent,
        /// so each must be stored before its getters can return it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IAction<SolbetorCommon.YuCoHearStruct> GetHearAction(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IAction<SolbetorCommon.YuCoHearStruct>>(HearAction);
        }
        
        public static ref Atomic.Elements.IAction<SolbetorCommon.YuCoHearStruct> RefHearAction(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IAction<SolbetorCommon.YuCoHearStruct>>(HearAction);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHearAction(this IEntity obj, out Atomic.Elements.IAction<SolbetorCommon.YuCoHearStruct> value)
        {
            // A true result yields the stored hear action. Check the bool rather than the out
            // value to learn whether the key is present.
            return obj.TryGetValueUnsafe<Atomic.Elements.IAction<SolbetorCommon.YuCoHearStruct>>(HearAction, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHearAction(this IEntity obj, Atomic.Elements.IAction<SolbetorCommon.YuCoHearStruct> value)
        {
            obj.AddValue(HearAction, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHearAction(this IEntity obj)
        {
            return obj.HasValue(HearAction);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHearAction(this IEntity obj)
        {
            return obj.DelValue(HearAction);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetHearAction(this IEntity obj, Atomic.Elements.IAction<SolbetorCommon.YuCoHearStruct> value)
        {
            obj.SetValue(HearAction, value);
        }
        
        /// <summary>
        /// HearEvent carries the same YuCoHearStruct payload as HearAction, so one hear value can
        /// be passed from one to the other without conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IEvent<SolbetorCommon.YuCoHearStruct> GetHearEvent(this IEntity obj)
        {
            return obj.GetValueUnsafe<Atomic.Elements.IEvent<SolbetorCommon.YuCoHearStruct>>(HearEvent);
        }
        
        /// <summary>
        /// Assigning through this ref replaces the stored hear event in place. Code holding the
        /// earlier event keeps that object.
        /// </summary>
        public static ref Atomic.Elements.IEvent<SolbetorCommon.YuCoHearStruct> RefHearEvent(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<Atomic.Elements.IEvent<SolbetorCommon.YuCoHearStruct>>(HearEvent);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetHearEvent(this IEntity obj, out Atomic.Elements.IEvent<SolbetorCommon.YuCoHearStruct> value)
        {
            return obj.TryGetValueUnsafe<Atomic.Elements.IEvent<SolbetorCommon.YuCoHearStruct>>(HearEvent, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddHearEvent(this IEntity obj, Atomic.Elements.IEvent<SolbetorCommon.YuCoHearStruct> value)
        {
            // Add stores the hear event under its key. When the key may already be present, apply
            // the entity AddValue rules for duplicates.
            obj.AddValue(HearEvent, value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasHearEvent(this IEntity obj)
        {
            return obj.HasValue(HearEvent);
        }
        
        /// <summary>
        /// Removing HearEvent leaves HearAction stored, since the two keys are independent.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelHearEvent(this IEntity obj)
        {
            return obj.DelValue(HearEvent);
        }
    }
}
