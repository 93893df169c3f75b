/*
 * Gives entities typed extension accessors for combat, impact, team, attack-distance and waypoint
 * data, each tied to one key member of AtCoEntityAPI. Every method forwards to the entity's own
 * storage calls in one line: GetValueUnsafe for reads and ref access, TryGetValueUnsafe for
 * optional reads, and AddValue, HasValue, DelValue and SetValue for the rest. Within each region
 * the same key is always paired with the same type, so a value added through AddX is read back
 * under that type by GetX, RefX and TryGetX. No state lives in this class; all data stays in the
 * entity passed as obj.
 */
using System.Runtime.CompilerServices;
using SolbetorCommon;
using Atomic.Elements;
using UnityEngine;

namespace AtomicCommon
{
    public static partial class AtCoEntityAPI
    {
        #region CombatRequest

        /// <summary>
        /// AggressiveInlining asks the JIT to fold this one-call body into the caller so the
        /// wrapper adds no call frame; the same attribute sits on every accessor here except the
        /// RefX ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCombatRequest(this Atomic.Entities.IEntity obj, out IRequest value)
        {
            // The type argument of TryGetValueUnsafe is inferred from the out parameter, so the
            // CombatRequest slot is read as IRequest, and the bool result is passed back
            // unchanged.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.CombatRequest, out value);
        }

        /// <summary>
        /// AddCombatRequest and SetCombatRequest hand over the same key and value in the same way;
        /// any difference between them, such as what happens when the key is already present, is
        /// decided by IEntity's AddValue and SetValue, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddCombatRequest(this Atomic.Entities.IEntity obj, IRequest value)
        {
            // The ref points at this method's own copy of the parameter, so nothing AddValue does
            // through it can reach the caller's variable.
            obj.AddValue(AtCoEntityAPI.CombatRequest, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCombatRequest(this Atomic.Entities.IEntity obj)
        {
            // Reports only whether the key is present; it fetches no IRequest.
            return obj.HasValue(AtCoEntityAPI.CombatRequest);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCombatRequest(this Atomic.Entities.IEntity obj)
        {
            // Returns DelValue's bool as is, so what false means is whatever IEntity.DelValue
            // reports.
            return obj.DelValue(AtCoEntityAPI.CombatRequest);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCombatRequest(this Atomic.Entities.IEntity obj, IRequest value)
        {
            // Like AddCombatRequest, this passes the parameter copy by ref, so the caller's
            // variable stays untouched even if SetValue writes through the ref.
            obj.SetValue(AtCoEntityAPI.CombatRequest, ref value);
        }

        #endregion

        #region CombatAction

        /// <summary>
        /// Uses the same ref-returning GetValueUnsafe call as RefCombatAction, but returns the
        /// result by value. It copies out the IAction reference held at that moment, so a later
        /// SetCombatAction is not seen through the returned variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IAction GetCombatAction(this Atomic.Entities.IEntity obj)
        {
            // IAction has to be named because there is no argument to infer it from. It matches
            // the type that every accessor in this region uses for the CombatAction key.
            return obj.GetValueUnsafe<IAction>(AtCoEntityAPI.CombatAction);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref IAction</returns>
        public static ref IAction RefCombatAction(this Atomic.Entities.IEntity obj)
        {
            // Assigning through this ref, as in obj.RefCombatAction() = other, replaces the stored
            // action through the ref. SetValue is not called on this path.
            return ref obj.GetValueUnsafe<IAction>(AtCoEntityAPI.CombatAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCombatAction(this Atomic.Entities.IEntity obj, out IAction value)
        {
            // Lets callers branch on the bool when an entity may lack the CombatAction key,
            // instead of calling GetCombatAction on such an entity.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.CombatAction, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddCombatAction(this Atomic.Entities.IEntity obj, IAction value)
        {
            // The action object is passed in by reference type, so the entity and the caller share
            // the same IAction instance after this call.
            obj.AddValue(AtCoEntityAPI.CombatAction, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCombatAction(this Atomic.Entities.IEntity obj)
        {
            // A presence check for CombatAction only; it does not look at the stored action.
            return obj.HasValue(AtCoEntityAPI.CombatAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCombatAction(this Atomic.Entities.IEntity obj)
        {
            // After a true result, GetCombatAction and RefCombatAction read a slot that this
            // entity no longer reports through HasCombatAction.
            return obj.DelValue(AtCoEntityAPI.CombatAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCombatAction(this Atomic.Entities.IEntity obj, IAction value)
        {
            // Replaces the whole action object; a caller that fetched the old one through
            // GetCombatAction keeps that old instance.
            obj.SetValue(AtCoEntityAPI.CombatAction, ref value);
        }

        #endregion

        #region CombatCondition

        /// <summary>
        /// Returns the condition object, not a bool. Evaluating the IExpression&lt;bool&gt; is left
        /// to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IExpression<bool> GetCombatCondition(this Atomic.Entities.IEntity obj)
        {
            // The slot is read as IExpression<bool>, the one type used for the CombatCondition key
            // by every accessor in this region.
            return obj.GetValueUnsafe<IExpression<bool>>(AtCoEntityAPI.CombatCondition);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref IExpression<bool></returns>
        public static ref IExpression<bool> RefCombatCondition(this Atomic.Entities.IEntity obj)
        {
            // Assigning through this ref swaps the whole expression object stored under
            // CombatCondition. Holders of the old object from an earlier GetCombatCondition keep
            // the old one.
            return ref obj.GetValueUnsafe<IExpression<bool>>(AtCoEntityAPI.CombatCondition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCombatCondition(this Atomic.Entities.IEntity obj, out IExpression<bool> value)
        {
            // The out variable is typed IExpression<bool>, which fixes the inferred type argument
            // of TryGetValueUnsafe for this key.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.CombatCondition, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddCombatCondition(this Atomic.Entities.IEntity obj, IExpression<bool> value)
        {
            // Stores the given expression instance itself, so later changes to that object's own
            // state are visible through GetCombatCondition.
            obj.AddValue(AtCoEntityAPI.CombatCondition, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCombatCondition(this Atomic.Entities.IEntity obj)
        {
            // True only tells that the key is present; it says nothing about what the expression
            // would evaluate to.
            return obj.HasValue(AtCoEntityAPI.CombatCondition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCombatCondition(this Atomic.Entities.IEntity obj)
        {
            // Forwards DelValue's result for the CombatCondition key unchanged.
            return obj.DelValue(AtCoEntityAPI.CombatCondition);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCombatCondition(this Atomic.Entities.IEntity obj, IExpression<bool> value)
        {
            // Swaps in a new expression object under the same key, with the same value handling as
            // AddCombatCondition.
            obj.SetValue(AtCoEntityAPI.CombatCondition, ref value);
        }

        #endregion

        #region CombatEvent
        /// <summary>
        /// Returns the event object itself; since IEvent is an interface type, whatever a caller
        /// does on the returned object acts on the same instance the entity stores.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IEvent GetCombatEvent(this Atomic.Entities.IEntity obj)
        {
            // Read as IEvent, the type every CombatEvent accessor here uses.
            return obj.GetValueUnsafe<IEvent>(AtCoEntityAPI.CombatEvent);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref IEvent</returns>
        public static ref IEvent RefCombatEvent(this Atomic.Entities.IEntity obj)
        {
            // Replacing the event through this ref leaves objects that earlier callers got from
            // GetCombatEvent unchanged, so those callers keep using the old event.
            return ref obj.GetValueUnsafe<IEvent>(AtCoEntityAPI.CombatEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetCombatEvent(this Atomic.Entities.IEntity obj, out IEvent value)
        {
            // A typed lookup that returns the bool from TryGetValueUnsafe as is; the out
            // variable's IEvent type picks the type argument.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.CombatEvent, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddCombatEvent(this Atomic.Entities.IEntity obj, IEvent value)
        {
            // The event instance is shared with the entity after this call, not duplicated here.
            obj.AddValue(AtCoEntityAPI.CombatEvent, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasCombatEvent(this Atomic.Entities.IEntity obj)
        {
            // Presence check for the CombatEvent key only.
            return obj.HasValue(AtCoEntityAPI.CombatEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelCombatEvent(this Atomic.Entities.IEntity obj)
        {
            // Forwards DelValue's result for CombatEvent.
            return obj.DelValue(AtCoEntityAPI.CombatEvent);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetCombatEvent(this Atomic.Entities.IEntity obj, IEvent value)
        {
            // Swaps the stored event object; code still holding the previous IEvent keeps that
            // one.
            obj.SetValue(AtCoEntityAPI.CombatEvent, ref value);
        }

        #endregion

        #region Impact

        #region ImpactPool

        /// <summary>
        /// The IYuCoTransformPool under ImpactPool is one shared object. Each call returns whatever
        /// object occupies the slot at that moment, until SetImpactPool or an assignment through
        /// RefImpactPool replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IYuCoTransformPool GetImpactPool(this Atomic.Entities.IEntity obj)
        {
            // Read with the explicit type IYuCoTransformPool, matching AddImpactPool and
            // SetImpactPool.
            return obj.GetValueUnsafe<IYuCoTransformPool>(AtCoEntityAPI.ImpactPool);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref IYuCoTransformPool</returns>
        public static ref IYuCoTransformPool RefImpactPool(this Atomic.Entities.IEntity obj)
        {
            // Assigning through this ref replaces the pool object in the slot. Callers that
            // already fetched the old pool still hold it.
            return ref obj.GetValueUnsafe<IYuCoTransformPool>(AtCoEntityAPI.ImpactPool);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetImpactPool(this Atomic.Entities.IEntity obj, out IYuCoTransformPool value)
        {
            // Lets code that may run on entities without a pool check the bool before using the
            // out value.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.ImpactPool, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddImpactPool(this Atomic.Entities.IEntity obj, IYuCoTransformPool value)
        {
            // Passes the pool reference by ref to AddValue; the caller's own variable is
            // unaffected by that ref.
            obj.AddValue(AtCoEntityAPI.ImpactPool, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasImpactPool(this Atomic.Entities.IEntity obj)
        {
            // Presence check for the ImpactPool key.
            return obj.HasValue(AtCoEntityAPI.ImpactPool);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelImpactPool(this Atomic.Entities.IEntity obj)
        {
            // Forwards DelValue's result for ImpactPool unchanged.
            return obj.DelValue(AtCoEntityAPI.ImpactPool);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetImpactPool(this Atomic.Entities.IEntity obj, IYuCoTransformPool value)
        {
            // Replaces the pool object under ImpactPool.
            obj.SetValue(AtCoEntityAPI.ImpactPool, ref value);
        }

        #endregion

        #region ImpactLife

        /// <summary>
        /// float is a value type, so this returns a copy. If it returns 2.0 and the caller
        /// subtracts 0.5 from its local variable, 2.0 stays stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static float GetImpactLife(this Atomic.Entities.IEntity obj)
        {
            return obj.GetValueUnsafe<float>(AtCoEntityAPI.ImpactLife);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref float</returns>
        public static ref float RefImpactLife(this Atomic.Entities.IEntity obj)
        {
            // The ref lets the stored float change in place. With 2.0 stored, obj.RefImpactLife()
            // -= 0.5f leaves 1.5 in the entity without calling SetImpactLife.
            return ref obj.GetValueUnsafe<float>(AtCoEntityAPI.ImpactLife);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetImpactLife(this Atomic.Entities.IEntity obj, out float value)
        {
            // The out float is a copy as well; changing it after the call does not write back to
            // the entity.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.ImpactLife, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddImpactLife(this Atomic.Entities.IEntity obj, float value)
        {
            // The float goes to AddValue by ref, so this call site does not box it; how the entity
            // keeps it is up to AddValue.
            obj.AddValue(AtCoEntityAPI.ImpactLife, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasImpactLife(this Atomic.Entities.IEntity obj)
        {
            // Presence check for ImpactLife; a stored 0 still counts as present, since no value is
            // compared here.
            return obj.HasValue(AtCoEntityAPI.ImpactLife);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelImpactLife(this Atomic.Entities.IEntity obj)
        {
            // Forwards DelValue's result for ImpactLife.
            return obj.DelValue(AtCoEntityAPI.ImpactLife);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetImpactLife(this Atomic.Entities.IEntity obj, float value)
        {
            // Overwrites the stored float. For a change relative to the current value,
            // RefImpactLife reads and writes in one step.
            obj.SetValue(AtCoEntityAPI.ImpactLife, ref value);
        }

        #endregion

        #region ImpactLayerMask

        /// <summary>
        /// LayerMask is a Unity struct, so the result is a copy; setting value on it, for example
        /// to 1 &lt;&lt; 8 (256), changes only the copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static LayerMask GetImpactLayerMask(this Atomic.Entities.IEntity obj)
        {
            return obj.GetValueUnsafe<LayerMask>(AtCoEntityAPI.ImpactLayerMask);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref LayerMask</returns>
        public static ref LayerMask RefImpactLayerMask(this Atomic.Entities.IEntity obj)
        {
            // Through this ref, obj.RefImpactLayerMask().value = 256 writes new bits straight into
            // the stored mask; the other way to change the mask is SetImpactLayerMask.
            return ref obj.GetValueUnsafe<LayerMask>(AtCoEntityAPI.ImpactLayerMask);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetImpactLayerMask(this Atomic.Entities.IEntity obj, out LayerMask value)
        {
            // The out mask is a struct copy; edits to it stay local.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.ImpactLayerMask, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddImpactLayerMask(this Atomic.Entities.IEntity obj, LayerMask value)
        {
            // Passes the mask by ref to AddValue without boxing it at this call.
            obj.AddValue(AtCoEntityAPI.ImpactLayerMask, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasImpactLayerMask(this Atomic.Entities.IEntity obj)
        {
            // Presence check for ImpactLayerMask; an all-clear mask still counts as present
            // because no bits are inspected.
            return obj.HasValue(AtCoEntityAPI.ImpactLayerMask);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelImpactLayerMask(this Atomic.Entities.IEntity obj)
        {
            // Forwards DelValue's result for ImpactLayerMask.
            return obj.DelValue(AtCoEntityAPI.ImpactLayerMask);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetImpactLayerMask(this Atomic.Entities.IEntity obj, LayerMask value)
        {
            // Overwrites the stored mask with the given bits.
            obj.SetValue(AtCoEntityAPI.ImpactLayerMask, ref value);
        }

        #endregion

        #region ImpactPhysicMaterials

        /// <summary>
        /// Arrays are reference types, so element writes on the returned array, such as result[0] =
        /// m, change the array the entity holds. Only swapping the whole array needs
        /// SetImpactPhysicMaterials or RefImpactPhysicMaterials.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static PhysicsMaterial[] GetImpactPhysicMaterials(this Atomic.Entities.IEntity obj)
        {
            return obj.GetValueUnsafe<PhysicsMaterial[]>(AtCoEntityAPI.ImpactPhysicMaterials);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref PhysicsMaterial[]</returns>
        public static ref PhysicsMaterial[] RefImpactPhysicMaterials(this Atomic.Entities.IEntity obj)
        {
            // Assigning a new array through this ref replaces the stored array; arrays already
            // handed out by GetImpactPhysicMaterials keep pointing at the old one.
            return ref obj.GetValueUnsafe<PhysicsMaterial[]>(AtCoEntityAPI.ImpactPhysicMaterials);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetImpactPhysicMaterials(this Atomic.Entities.IEntity obj, out PhysicsMaterial[] value)
        {
            // A true result only says the key is present. Nothing here checks the array's length,
            // so loops over it must rely on Length.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.ImpactPhysicMaterials, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddImpactPhysicMaterials(this Atomic.Entities.IEntity obj, PhysicsMaterial[] value)
        {
            // Stores the caller's array instance, so later element edits by the caller show up in
            // the entity.
            obj.AddValue(AtCoEntityAPI.ImpactPhysicMaterials, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasImpactPhysicMaterials(this Atomic.Entities.IEntity obj)
        {
            return obj.HasValue(AtCoEntityAPI.ImpactPhysicMaterials);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelImpactPhysicMaterials(this Atomic.Entities.IEntity obj)
        {
            return obj.DelValue(AtCoEntityAPI.ImpactPhysicMaterials);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetImpactPhysicMaterials(this Atomic.Entities.IEntity obj, PhysicsMaterial[] value)
        {
            // Swaps the whole array; element-level edits do not need this call.
            obj.SetValue(AtCoEntityAPI.ImpactPhysicMaterials, ref value);
        }

        #endregion

        #endregion
        #region Team

        #region Team

        /// <summary>
        /// The team is held in an IReactiveVariable object rather than a bare enum. Changes made
        /// through that object are seen by every holder of it, while SetTeam swaps the variable
        /// object itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<AtCoTeamEnum> GetTeam(this Atomic.Entities.IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<AtCoTeamEnum>>(AtCoEntityAPI.Team);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref IReactiveVariable<AtCoTeamEnum></returns>
        public static ref IReactiveVariable<AtCoTeamEnum> RefTeam(this Atomic.Entities.IEntity obj)
        {
            // Assigning through this ref swaps the reactive variable object. Anything that holds
            // the old object keeps working with it.
            return ref obj.GetValueUnsafe<IReactiveVariable<AtCoTeamEnum>>(AtCoEntityAPI.Team);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetTeam(this Atomic.Entities.IEntity obj, out IReactiveVariable<AtCoTeamEnum> value)
        {
            // Gives the variable object, not the AtCoTeamEnum value; the enum is read from the
            // returned object.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.Team, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddTeam(this Atomic.Entities.IEntity obj, IReactiveVariable<AtCoTeamEnum> value)
        {
            // The given variable instance becomes the one shared through GetTeam.
            obj.AddValue(AtCoEntityAPI.Team, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasTeam(this Atomic.Entities.IEntity obj)
        {
            return obj.HasValue(AtCoEntityAPI.Team);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelTeam(this Atomic.Entities.IEntity obj)
        {
            return obj.DelValue(AtCoEntityAPI.Team);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetTeam(this Atomic.Entities.IEntity obj, IReactiveVariable<AtCoTeamEnum> value)
        {
            // Replaces the variable object under Team, which differs from changing the team value
            // held inside the current one.
            obj.SetValue(AtCoEntityAPI.Team, ref value);
        }

        #endregion

        #region TeamIsFireFriendly

        /// <summary>
        /// Like Team, the flag sits in a shared IReactiveVariable&lt;bool&gt;, so the bool is read
        /// from the returned object, not from this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<bool> GetTeamIsFireFriendly(this Atomic.Entities.IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<bool>>(AtCoEntityAPI.TeamIsFireFriendly);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref IReactiveVariable<bool></returns>
        public static ref IReactiveVariable<bool> RefTeamIsFireFriendly(this Atomic.Entities.IEntity obj)
        {
            // Assigning through this ref replaces the variable object; earlier holders keep the
            // old one.
            return ref obj.GetValueUnsafe<IReactiveVariable<bool>>(AtCoEntityAPI.TeamIsFireFriendly);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetTeamIsFireFriendly(this Atomic.Entities.IEntity obj, out IReactiveVariable<bool> value)
        {
            // The out value is the variable object; a true result says nothing about whether the
            // flag inside it is true.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.TeamIsFireFriendly, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddTeamIsFireFriendly(this Atomic.Entities.IEntity obj, IReactiveVariable<bool> value)
        {
            obj.AddValue(AtCoEntityAPI.TeamIsFireFriendly, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasTeamIsFireFriendly(this Atomic.Entities.IEntity obj)
        {
            return obj.HasValue(AtCoEntityAPI.TeamIsFireFriendly);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelTeamIsFireFriendly(this Atomic.Entities.IEntity obj)
        {
            return obj.DelValue(AtCoEntityAPI.TeamIsFireFriendly);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetTeamIsFireFriendly(this Atomic.Entities.IEntity obj, IReactiveVariable<bool> value)
        {
            // Swaps the variable object under TeamIsFireFriendly.
            obj.SetValue(AtCoEntityAPI.TeamIsFireFriendly, ref value);
        }

        #endregion

        #endregion

        #region AttackDistance

        /// <summary>
        /// The distance is wrapped in an IValue&lt;float&gt; object, so callers get that object and
        /// read the float from it. SetAttackDistance replaces the object, not a number.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IValue<float> GetAttackDistance(this Atomic.Entities.IEntity obj)
        {
            return obj.GetValueUnsafe<IValue<float>>(AtCoEntityAPI.AttackDistance);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref IValue<float></returns>
        public static ref IValue<float> RefAttackDistance(this Atomic.Entities.IEntity obj)
        {
            // Assigning through this ref replaces the IValue<float> object stored for
            // AttackDistance.
            return ref obj.GetValueUnsafe<IValue<float>>(AtCoEntityAPI.AttackDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetAttackDistance(this Atomic.Entities.IEntity obj, out IValue<float> value)
        {
            // The out parameter is the IValue<float> object, not the float it yields.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.AttackDistance, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddAttackDistance(this Atomic.Entities.IEntity obj, IValue<float> value)
        {
            obj.AddValue(AtCoEntityAPI.AttackDistance, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasAttackDistance(this Atomic.Entities.IEntity obj)
        {
            return obj.HasValue(AtCoEntityAPI.AttackDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelAttackDistance(this Atomic.Entities.IEntity obj)
        {
            return obj.DelValue(AtCoEntityAPI.AttackDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetAttackDistance(this Atomic.Entities.IEntity obj, IValue<float> value)
        {
            // Replaces the distance object under AttackDistance; AttackStoppingDistance lives
            // under its own key and is not touched.
            obj.SetValue(AtCoEntityAPI.AttackDistance, ref value);
        }

        #endregion

        #region AttackStoppingDistance

        /// <summary>
        /// Stored under its own key with the same IValue&lt;float&gt; type as AttackDistance. None
        /// of these accessors reads the two together, so any order or comparison between them is up
        /// to the callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IValue<float> GetAttackStoppingDistance(this Atomic.Entities.IEntity obj)
        {
            return obj.GetValueUnsafe<IValue<float>>(AtCoEntityAPI.AttackStoppingDistance);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref IValue<float></returns>
        public static ref IValue<float> RefAttackStoppingDistance(this Atomic.Entities.IEntity obj)
        {
            // Assigning through this ref replaces the IValue<float> object for
            // AttackStoppingDistance.
            return ref obj.GetValueUnsafe<IValue<float>>(AtCoEntityAPI.AttackStoppingDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetAttackStoppingDistance(this Atomic.Entities.IEntity obj, out IValue<float> value)
        {
            return obj.TryGetValueUnsafe(AtCoEntityAPI.AttackStoppingDistance, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddAttackStoppingDistance(this Atomic.Entities.IEntity obj, IValue<float> value)
        {
            obj.AddValue(AtCoEntityAPI.AttackStoppingDistance, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasAttackStoppingDistance(this Atomic.Entities.IEntity obj)
        {
            return obj.HasValue(AtCoEntityAPI.AttackStoppingDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelAttackStoppingDistance(this Atomic.Entities.IEntity obj)
        {
            return obj.DelValue(AtCoEntityAPI.AttackStoppingDistance);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetAttackStoppingDistance(this Atomic.Entities.IEntity obj, IValue<float> value)
        {
            // Replaces the stopping-distance object only; AttackDistance is a separate key and
            // stays as it was.
            obj.SetValue(AtCoEntityAPI.AttackStoppingDistance, ref value);
        }

        #endregion

        #region WayPoints

        /// <summary>
        /// Returns the stored array itself, so element changes are shared with the entity. Nothing
        /// here relates its Length to WayPointIndex, so index bounds are for the caller to check.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Transform[] GetWayPoints(this Atomic.Entities.IEntity obj)
        {
            return obj.GetValueUnsafe<Transform[]>(AtCoEntityAPI.WayPoints);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref Transform[]</returns>
        public static ref Transform[] RefWayPoints(this Atomic.Entities.IEntity obj)
        {
            // Assigning a new array through this ref replaces the waypoint list; arrays fetched
            // earlier keep their old contents.
            return ref obj.GetValueUnsafe<Transform[]>(AtCoEntityAPI.WayPoints);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWayPoints(this Atomic.Entities.IEntity obj, out Transform[] value)
        {
            // A true result does not guarantee any elements; a zero-length array is returned as
            // stored.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.WayPoints, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWayPoints(this Atomic.Entities.IEntity obj, Transform[] value)
        {
            obj.AddValue(AtCoEntityAPI.WayPoints, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWayPoints(this Atomic.Entities.IEntity obj)
        {
            return obj.HasValue(AtCoEntityAPI.WayPoints);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWayPoints(this Atomic.Entities.IEntity obj)
        {
            return obj.DelValue(AtCoEntityAPI.WayPoints);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWayPoints(this Atomic.Entities.IEntity obj, Transform[] value)
        {
            // Replaces the whole waypoint array; it does not reset WayPointIndex, which is stored
            // under a separate key.
            obj.SetValue(AtCoEntityAPI.WayPoints, ref value);
        }

        #endregion

        #region WayPointIndex

        /// <summary>
        /// The index is a reactive int object that every caller who fetched it shares. It is stored
        /// under a separate key from WayPoints, and nothing in these accessors keeps it within the
        /// array's range.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IReactiveVariable<int> GetWayPointIndex(this Atomic.Entities.IEntity obj)
        {
            return obj.GetValueUnsafe<IReactiveVariable<int>>(AtCoEntityAPI.WayPointIndex);
        }

        /// <summary>
        /// Direct ref the value in entity (noalloc), be careful with this
        /// You can not store this ref in somewhere, because adding new value in his object entity
        /// could change the ref pointer
        /// </summary>
        /// <param name="obj">this Atomic.Entities.IEntity</param>
        /// <returns>ref IReactiveVariable<int></returns>
        public static ref IReactiveVariable<int> RefWayPointIndex(this Atomic.Entities.IEntity obj)
        {
            // Assigning through this ref swaps the index object; earlier holders keep the old one.
            return ref obj.GetValueUnsafe<IReactiveVariable<int>>(AtCoEntityAPI.WayPointIndex);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetWayPointIndex(this Atomic.Entities.IEntity obj, out IReactiveVariable<int> value)
        {
            // The out value is the reactive object, and a true result says nothing about the int
            // inside it.
            return obj.TryGetValueUnsafe(AtCoEntityAPI.WayPointIndex, out value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddWayPointIndex(this Atomic.Entities.IEntity obj, IReactiveVariable<int> value)
        {
            obj.AddValue(AtCoEntityAPI.WayPointIndex, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasWayPointIndex(this Atomic.Entities.IEntity obj)
        {
            return obj.HasValue(AtCoEntityAPI.WayPointIndex);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelWayPointIndex(this Atomic.Entities.IEntity obj)
        {
            return obj.DelValue(AtCoEntityAPI.WayPointIndex);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetWayPointIndex(this Atomic.Entities.IEntity obj, IReactiveVariable<int> value)
        {
            // Replaces the index object itself; the waypoint array is untouched.
            obj.SetValue(AtCoEntityAPI.WayPointIndex, ref value);
        }

        #endregion

        #region WayPointStoppingDistance

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IValue<float> GetWayPointStoppingDistance(this Atomic.Entities.IEntity obj)
        {
            // Reads the WayPointStoppingDistance slot as IValue<float>, the same wrapper type used
            // for the attack distances. Whatever code stores this key must use that type for this
            // read to match.
            return obj.GetValueUnsafe<IValue<float>>(AtCoEntityAPI.WayPointStoppingDistance);
        }

        #endregion


    }
}
