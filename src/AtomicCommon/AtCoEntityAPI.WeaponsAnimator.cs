/*
 * Gives typed access, as extension methods on IEntity, to values stored under per-key entries:
 * string-payload effect events, a weapon's name, ammo, action, condition and events, a
 * string-keyed table of weapon entities, two dispatcher objects and a float progress event. Each
 * method forwards in one line to a single IEntity call (GetValueUnsafe, TryGetValueUnsafe,
 * AddValue, HasValue, DelValue or SetValue) with the matching key and a fixed type argument.
 * Nothing here holds state of its own, so all data lives in the entity. Most keys get the same
 * seven accessors: a value is usually added or set once, then read, probed or removed through the
 * others. The type argument in each read must match the type written under that key.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Atomic.Entities;

namespace AtomicCommon
{
    public static partial class AtCoEntityAPI
    {
        /// <summary>
        /// Set hands the value to SetValue by ref. Because value is itself a by-value parameter,
        /// anything SetValue does to it through the ref reaches only this local copy, never the
        /// caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetEffectApplyEvent(this IEntity obj, Atomic.Elements.IEvent<string> value) =>
            obj.SetValue(EffectApplyEvent, ref value);

        /// <summary>
        /// Returns the stored event reference itself, so subscribing to or raising the result acts
        /// on the same object the entity holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IEvent<string> GetEffectDiscardEvent(this IEntity obj) =>
            obj.GetValueUnsafe<Atomic.Elements.IEvent<string>>(EffectDiscardEvent);

        /// <summary>
        /// Returns a reference to the storage slot rather than a copy. Assigning through it, as in
        /// obj.RefEffectDiscardEvent() = other, replaces the entity's value without calling
        /// SetEffectDiscardEvent. This ref form requires GetValueUnsafe to return by ref.
        /// </summary>
        public static ref Atomic.Elements.IEvent<string> RefEffectDiscardEvent(this IEntity obj) =>
            ref obj.GetValueUnsafe<Atomic.Elements.IEvent<string>>(EffectDiscardEvent);

        /// <summary>
        /// Use this instead of the Get form when the key may be absent, because Get returns only
        /// the value with no presence flag. The value is meaningful only when this returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetEffectDiscardEvent(this IEntity obj, out Atomic.Elements.IEvent<string> value) =>
            obj.TryGetValueUnsafe<Atomic.Elements.IEvent<string>>(EffectDiscardEvent, out value);

        /// <summary>
        /// Add and Set forward by ref to different IEntity calls. How each treats a key that is
        /// already present is decided by AddValue and SetValue, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddEffectDiscardEvent(this IEntity obj, Atomic.Elements.IEvent<string> value) =>
            obj.AddValue(EffectDiscardEvent, ref value);

        /// <summary>
        /// Only probes for the key. The stored event is not read, so no type argument is involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasEffectDiscardEvent(this IEntity obj) =>
            obj.HasValue(EffectDiscardEvent);
        
        /// <summary>
        /// Passes DelValue's bool straight back. Removing the key drops only the entity's
        /// reference, so code that already holds the event object keeps it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelEffectDiscardEvent(this IEntity obj) =>
            obj.DelValue(EffectDiscardEvent);

        /// <summary>
        /// Replacing the event with a new instance leaves earlier subscribers on the old object,
        /// since they hold that object and not the key.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetEffectDiscardEvent(this IEntity obj, Atomic.Elements.IEvent<string> value) =>
            obj.SetValue(EffectDiscardEvent, ref value);
        /// <summary>
        /// Strings are immutable, so the returned name cannot be changed through the result.
        /// Changing it takes Set, assignment through Ref, or Del then Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string GetWeaponKeyName(this IEntity obj) =>
            obj.GetValueUnsafe<string>(WeaponKeyName);

        /// <summary>
        /// Assigning a new string through this ref changes the stored name for every later reader
        /// of WeaponKeyName on this entity.
        /// </summary>
        public static ref string RefWeaponKeyName(this IEntity obj) =>
            ref obj.GetValueUnsafe<string>(WeaponKeyName);

        /// <summary>
        /// Test the bool before using the name, because on false no WeaponKeyName entry exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWeaponKeyName(this IEntity obj, out string value) =>
            obj.TryGetValueUnsafe<string>(WeaponKeyName, out value);

        /// <summary>
        /// GetWeaponKeyName reads this slot as string, so the stored value must stay a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWeaponKeyName(this IEntity obj, string value) =>
            obj.AddValue(WeaponKeyName, ref value);

        /// <summary>
        /// Presence concerns the key only, not the content of the stored string.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWeaponKeyName(this IEntity obj) =>
            obj.HasValue(WeaponKeyName);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWeaponKeyName(this IEntity obj) =>
            obj.DelValue(WeaponKeyName);

        /// <summary>
        /// Writes by ref like the other setters, and the caller's string variable is unaffected.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWeaponKeyName(this IEntity obj, string value) =>
            obj.SetValue(WeaponKeyName, ref value);
        /// <summary>
        /// Returns the variable object, not the int it holds. Changes made through this object are
        /// visible to anyone else holding the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IReactiveVariable<int> GetWeaponAmmo(this IEntity obj) =>
            obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(WeaponAmmo);

        /// <summary>
        /// Assigning through this ref swaps the whole variable object. That is different from
        /// changing the count, which is done on the object that GetWeaponAmmo returns.
        /// </summary>
        public static ref Atomic.Elements.IReactiveVariable<int> RefWeaponAmmo(this IEntity obj) =>
            ref obj.GetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(WeaponAmmo);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWeaponAmmo(this IEntity obj, out Atomic.Elements.IReactiveVariable<int> value) =>
            obj.TryGetValueUnsafe<Atomic.Elements.IReactiveVariable<int>>(WeaponAmmo, out value);

        /// <summary>
        /// The added object becomes shared state, so later Get calls return this same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWeaponAmmo(this IEntity obj, Atomic.Elements.IReactiveVariable<int> value) =>
            obj.AddValue(WeaponAmmo, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWeaponAmmo(this IEntity obj) =>
            obj.HasValue(WeaponAmmo);
        
        /// <summary>
        /// Has and Del work on the key only. Deleting drops the entity's link to the variable and
        /// leaves the int inside unchanged for any other holder.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWeaponAmmo(this IEntity obj) =>
            obj.DelValue(WeaponAmmo);

        /// <summary>
        /// Set replaces the variable object. Code that kept the previous object keeps reading that
        /// object's count, not the new one's.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWeaponAmmo(this IEntity obj, Atomic.Elements.IReactiveVariable<int> value) =>
            obj.SetValue(WeaponAmmo, ref value);
        /// <summary>
        /// This IAction takes no argument, unlike WeaponsAction, whose IAction&lt;string&gt; takes
        /// a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IAction GetWeaponAction(this IEntity obj) =>
            obj.GetValueUnsafe<Atomic.Elements.IAction>(WeaponAction);

        /// <summary>
        /// Assigning through this ref replaces the action for every later GetWeaponAction call.
        /// </summary>
        public static ref Atomic.Elements.IAction RefWeaponAction(this IEntity obj) =>
            ref obj.GetValueUnsafe<Atomic.Elements.IAction>(WeaponAction);

        /// <summary>
        /// Fetching the action, with either this or Get, never runs it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWeaponAction(this IEntity obj, out Atomic.Elements.IAction value) =>
            obj.TryGetValueUnsafe<Atomic.Elements.IAction>(WeaponAction, out value);

        /// <summary>
        /// Stores the action object. It runs only when some caller fetches it and invokes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWeaponAction(this IEntity obj, Atomic.Elements.IAction value) =>
            obj.AddValue(WeaponAction, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWeaponAction(this IEntity obj) =>
            obj.HasValue(WeaponAction);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWeaponAction(this IEntity obj) =>
            obj.DelValue(WeaponAction);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWeaponAction(this IEntity obj, Atomic.Elements.IAction value) =>
            obj.SetValue(WeaponAction, ref value);
        /// <summary>
        /// Returns the expression object, not an already computed bool. Callers must evaluate the
        /// returned object.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IExpression<bool> GetWeaponCondition(this IEntity obj) =>
            obj.GetValueUnsafe<Atomic.Elements.IExpression<bool>>(WeaponCondition);

        /// <summary>
        /// Assigning through this ref swaps in a different expression for later readers.
        /// </summary>
        public static ref Atomic.Elements.IExpression<bool> RefWeaponCondition(this IEntity obj) =>
            ref obj.GetValueUnsafe<Atomic.Elements.IExpression<bool>>(WeaponCondition);

        /// <summary>
        /// A false return means no condition is stored. That differs from a stored condition that
        /// evaluates to false, and callers must keep the two cases apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWeaponCondition(this IEntity obj, out Atomic.Elements.IExpression<bool> value) =>
            obj.TryGetValueUnsafe<Atomic.Elements.IExpression<bool>>(WeaponCondition, out value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWeaponCondition(this IEntity obj, Atomic.Elements.IExpression<bool> value) =>
            obj.AddValue(WeaponCondition, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWeaponCondition(this IEntity obj) =>
            obj.HasValue(WeaponCondition);
        
        /// <summary>
        /// Removing the condition leaves WeaponAction in place, because the two keys are separate
        /// entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWeaponCondition(this IEntity obj) =>
            obj.DelValue(WeaponCondition);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWeaponCondition(this IEntity obj, Atomic.Elements.IExpression<bool> value) =>
            obj.SetValue(WeaponCondition, ref value);
        /// <summary>
        /// WeaponEvent, WeaponEnterEvent and WeaponExitEvent all use the payload-free IEvent, so
        /// the type argument cannot tell them apart. The key alone decides which one is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IEvent GetWeaponEvent(this IEntity obj) =>
            obj.GetValueUnsafe<Atomic.Elements.IEvent>(WeaponEvent);

        public static ref Atomic.Elements.IEvent RefWeaponEvent(this IEntity obj) =>
            ref obj.GetValueUnsafe<Atomic.Elements.IEvent>(WeaponEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWeaponEvent(this IEntity obj, out Atomic.Elements.IEvent value) =>
            obj.TryGetValueUnsafe<Atomic.Elements.IEvent>(WeaponEvent, out value);

        /// <summary>
        /// Stores the given event instance. Its subscriptions live on that object, not on the key.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWeaponEvent(this IEntity obj, Atomic.Elements.IEvent value) =>
            obj.AddValue(WeaponEvent, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWeaponEvent(this IEntity obj) =>
            obj.HasValue(WeaponEvent);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWeaponEvent(this IEntity obj) =>
            obj.DelValue(WeaponEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWeaponEvent(this IEntity obj, Atomic.Elements.IEvent value) =>
            obj.SetValue(WeaponEvent, ref value);
        /// <summary>
        /// Passing the wrong one of the three IEvent keys would still type-check but return a
        /// different event, so the key here must stay WeaponEnterEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IEvent GetWeaponEnterEvent(this IEntity obj) =>
            obj.GetValueUnsafe<Atomic.Elements.IEvent>(WeaponEnterEvent);

        public static ref Atomic.Elements.IEvent RefWeaponEnterEvent(this IEntity obj) =>
            ref obj.GetValueUnsafe<Atomic.Elements.IEvent>(WeaponEnterEvent);

        /// <summary>
        /// On false nothing is stored under WeaponEnterEvent, so there is no event yet to subscribe
        /// to.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWeaponEnterEvent(this IEntity obj, out Atomic.Elements.IEvent value) =>
            obj.TryGetValueUnsafe<Atomic.Elements.IEvent>(WeaponEnterEvent, out value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWeaponEnterEvent(this IEntity obj, Atomic.Elements.IEvent value) =>
            obj.AddValue(WeaponEnterEvent, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWeaponEnterEvent(this IEntity obj) =>
            obj.HasValue(WeaponEnterEvent);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWeaponEnterEvent(this IEntity obj) =>
            obj.DelValue(WeaponEnterEvent);

        /// <summary>
        /// Setting the enter event leaves the exit event and WeaponEvent untouched, because each is
        /// its own entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWeaponEnterEvent(this IEntity obj, Atomic.Elements.IEvent value) =>
            obj.SetValue(WeaponEnterEvent, ref value);
        /// <summary>
        /// Returns the shared exit event instance, as the enter accessor does for its event.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IEvent GetWeaponExitEvent(this IEntity obj) =>
            obj.GetValueUnsafe<Atomic.Elements.IEvent>(WeaponExitEvent);

        public static ref Atomic.Elements.IEvent RefWeaponExitEvent(this IEntity obj) =>
            ref obj.GetValueUnsafe<Atomic.Elements.IEvent>(WeaponExitEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWeaponExitEvent(this IEntity obj, out Atomic.Elements.IEvent value) =>
            obj.TryGetValueUnsafe<Atomic.Elements.IEvent>(WeaponExitEvent, out value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWeaponExitEvent(this IEntity obj, Atomic.Elements.IEvent value) =>
            obj.AddValue(WeaponExitEvent, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWeaponExitEvent(this IEntity obj) =>
            obj.HasValue(WeaponExitEvent);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWeaponExitEvent(this IEntity obj) =>
            obj.DelValue(WeaponExitEvent);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWeaponExitEvent(this IEntity obj, Atomic.Elements.IEvent value) =>
            obj.SetValue(WeaponExitEvent, ref value);
        /// <summary>
        /// Returns the live dictionary. Adding or removing weapon entities through it changes what
        /// the entity holds, with no Set needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Dictionary<string,IEntity> GetWeaponsStorage(this IEntity obj) =>
            obj.GetValueUnsafe<Dictionary<string,IEntity>>(WeaponsStorage);

        /// <summary>
        /// Assigning through this ref replaces the whole table. References obtained earlier from
        /// GetWeaponsStorage still point at the old dictionary.
        /// </summary>
        public static ref Dictionary<string,IEntity> RefWeaponsStorage(this IEntity obj) =>
            ref obj.GetValueUnsafe<Dictionary<string,IEntity>>(WeaponsStorage);

        /// <summary>
        /// The bool tracks whether the key exists, not whether the dictionary has entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWeaponsStorage(this IEntity obj, out Dictionary<string,IEntity> value) =>
            obj.TryGetValueUnsafe<Dictionary<string,IEntity>>(WeaponsStorage, out value);

        /// <summary>
        /// Storing a dictionary shares it, so later changes the caller makes through its own
        /// reference show up in GetWeaponsStorage results.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWeaponsStorage(this IEntity obj, Dictionary<string,IEntity> value) =>
            obj.AddValue(WeaponsStorage, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWeaponsStorage(this IEntity obj) =>
            obj.HasValue(WeaponsStorage);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWeaponsStorage(this IEntity obj) =>
            obj.DelValue(WeaponsStorage);

        /// <summary>
        /// Set swaps the table object, and no entries are copied over from the old one.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWeaponsStorage(this IEntity obj, Dictionary<string,IEntity> value) =>
            obj.SetValue(WeaponsStorage, ref value);
        /// <summary>
        /// The action takes a string argument, the same type as the WeaponsStorage keys and
        /// WeaponKeyName. This call only fetches the action and does not invoke it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IAction<string> GetWeaponsAction(this IEntity obj) =>
            obj.GetValueUnsafe<Atomic.Elements.IAction<string>>(WeaponsAction);

        /// <summary>
        /// Assigning through this ref replaces the string action for later readers.
        /// </summary>
        public static ref Atomic.Elements.IAction<string> RefWeaponsAction(this IEntity obj) =>
            ref obj.GetValueUnsafe<Atomic.Elements.IAction<string>>(WeaponsAction);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWeaponsAction(this IEntity obj, out Atomic.Elements.IAction<string> value) =>
            obj.TryGetValueUnsafe<Atomic.Elements.IAction<string>>(WeaponsAction, out value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWeaponsAction(this IEntity obj, Atomic.Elements.IAction<string> value) =>
            obj.AddValue(WeaponsAction, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWeaponsAction(this IEntity obj) =>
            obj.HasValue(WeaponsAction);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWeaponsAction(this IEntity obj) =>
            obj.DelValue(WeaponsAction);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWeaponsAction(this IEntity obj, Atomic.Elements.IAction<string> value) =>
            obj.SetValue(WeaponsAction, ref value);
        /// <summary>
        /// This is its own entry, separate from WeaponCondition even though both are
        /// IExpression&lt;bool&gt;, so reading one never returns the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IExpression<bool> GetWeaponsCondition(this IEntity obj) =>
            obj.GetValueUnsafe<Atomic.Elements.IExpression<bool>>(WeaponsCondition);

        public static ref Atomic.Elements.IExpression<bool> RefWeaponsCondition(this IEntity obj) =>
            ref obj.GetValueUnsafe<Atomic.Elements.IExpression<bool>>(WeaponsCondition);

        /// <summary>
        /// As with WeaponCondition, false means absent, not a condition that evaluated to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWeaponsCondition(this IEntity obj, out Atomic.Elements.IExpression<bool> value) =>
            obj.TryGetValueUnsafe<Atomic.Elements.IExpression<bool>>(WeaponsCondition, out value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWeaponsCondition(this IEntity obj, Atomic.Elements.IExpression<bool> value) =>
            obj.AddValue(WeaponsCondition, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWeaponsCondition(this IEntity obj) =>
            obj.HasValue(WeaponsCondition);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWeaponsCondition(this IEntity obj) =>
            obj.DelValue(WeaponsCondition);

        /// <summary>
        /// Replaces only the WeaponsCondition entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWeaponsCondition(this IEntity obj, Atomic.Elements.IExpression<bool> value) =>
            obj.SetValue(WeaponsCondition, ref value);
        /// <summary>
        /// The dispatcher types come from the SolbetorCommon namespace. The same type rule applies
        /// as for the other keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SolbetorCommon.YuCoAnimatorDelegateDispatcher GetAnimatorDelegateDispatcher(this IEntity obj) =>
            obj.GetValueUnsafe<SolbetorCommon.YuCoAnimatorDelegateDispatcher>(AnimatorDelegateDispatcher);

        /// <summary>
        /// Assigning through this ref installs a different dispatcher without calling
        /// SetAnimatorDelegateDispatcher.
        /// </summary>
        public static ref SolbetorCommon.YuCoAnimatorDelegateDispatcher RefAnimatorDelegateDispatcher(this IEntity obj) =>
            ref obj.GetValueUnsafe<SolbetorCommon.YuCoAnimatorDelegateDispatcher>(AnimatorDelegateDispatcher);

        /// <summary>
        /// Use this on entities that may lack the dispatcher. The value is meaningful only when
        /// this returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetAnimatorDelegateDispatcher(this IEntity obj, out SolbetorCommon.YuCoAnimatorDelegateDispatcher value) =>
            obj.TryGetValueUnsafe<SolbetorCommon.YuCoAnimatorDelegateDispatcher>(AnimatorDelegateDispatcher, out value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddAnimatorDelegateDispatcher(this IEntity obj, SolbetorCommon.YuCoAnimatorDelegateDispatcher value) =>
            obj.AddValue(AnimatorDelegateDispatcher, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasAnimatorDelegateDispatcher(this IEntity obj) =>
            obj.HasValue(AnimatorDelegateDispatcher);
        
        /// <summary>
        /// Deleting this entry leaves AnimatorDispatcher untouched, because the two dispatchers sit
        /// under separate keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelAnimatorDelegateDispatcher(this IEntity obj) =>
            obj.DelValue(AnimatorDelegateDispatcher);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetAnimatorDelegateDispatcher(this IEntity obj, SolbetorCommon.YuCoAnimatorDelegateDispatcher value) =>
            obj.SetValue(AnimatorDelegateDispatcher, ref value);
        /// <summary>
        /// YuCoAnimatorDispatcher and YuCoAnimatorDelegateDispatcher are distinct types, so each
        /// key needs its own matching accessor.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SolbetorCommon.YuCoAnimatorDispatcher GetAnimatorDispatcher(this IEntity obj) =>
            obj.GetValueUnsafe<SolbetorCommon.YuCoAnimatorDispatcher>(AnimatorDispatcher);

        public static ref SolbetorCommon.YuCoAnimatorDispatcher RefAnimatorDispatcher(this IEntity obj) =>
            ref obj.GetValueUnsafe<SolbetorCommon.YuCoAnimatorDispatcher>(AnimatorDispatcher);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetAnimatorDispatcher(this IEntity obj, out SolbetorCommon.YuCoAnimatorDispatcher value) =>
            obj.TryGetValueUnsafe<SolbetorCommon.YuCoAnimatorDispatcher>(AnimatorDispatcher, out value);

        /// <summary>
        /// Stores the dispatcher by ref like every other Add here, and the caller's variable is not
        /// changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddAnimatorDispatcher(this IEntity obj, SolbetorCommon.YuCoAnimatorDispatcher value) =>
            obj.AddValue(AnimatorDispatcher, ref value);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasAnimatorDispatcher(this IEntity obj) =>
            obj.HasValue(AnimatorDispatcher);
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelAnimatorDispatcher(this IEntity obj) =>
            obj.DelValue(AnimatorDispatcher);

        /// <summary>
        /// Replaces only the AnimatorDispatcher entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetAnimatorDispatcher(this IEntity obj, SolbetorCommon.YuCoAnimatorDispatcher value) =>
            obj.SetValue(AnimatorDispatcher, ref value);
        /// <summary>
        /// Returns the event object whose handlers receive a float. The float type argument must
        /// match what was stored under ProgressUiEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Atomic.Elements.IEvent<float> GetProgressUiEvent(this IEntity obj) =>
            obj.GetValueUnsafe<Atomic.Elements.IEvent<float>>(ProgressUiEvent);

    }
}
