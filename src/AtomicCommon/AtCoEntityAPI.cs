/*
 * Gives entities from the Atomic.Entities library named, typed access to their tags and stored
 * values through extension methods on IEntity. Each tag or component is identified by an int
 * constant declared here, and every accessor forwards that constant to the matching IEntity call:
 * HasTag, AddTag and DelTag for tags, and GetValueUnsafe, TryGetValueUnsafe, AddValue, HasValue,
 * DelValue and SetValue for values. The class keeps no state beyond these constants, so the entity
 * owns all data and decides what happens on missing or repeated keys. Most components get a group
 * of Get, Ref, TryGet, Add, Has, Del and Set accessors, with one fixed value type per key.
 */
using System.Runtime.CompilerServices;
using Atomic.Entities;
using Atomic.Elements;
using UnityEngine;


namespace AtomicCommon
{
    public static partial class AtCoEntityAPI
    {
        // ===============================================================================================================================================================
        // TAGS APIs
        // ===============================================================================================================================================================
        // TAGS
        public const int Unit = 2089395053;
        /// <summary>
        /// Tag keys are only ever passed to the tag calls below. Code that reads a tag and code
        /// that writes it must use the same number, so changing a literal here means existing Has
        /// checks no longer find tags added under the old value.
        /// </summary>
        public const int Player = -1615495341;
        public const int Enemy = 979269037;
        /// <summary>
        /// The tag constants sit apart from the component constants and are never passed to the
        /// value calls, even though both are plain ints.
        /// </summary>
        public const int Bullet = -1111542461;
        /// <summary>
        /// Interactible is a tag key, while InteractibleAction and InteractibleEvent further down
        /// are value keys with their own numbers, so tagging an entity does not give it either of
        /// those components.
        /// </summary>
        public const int Interactible = -2055148603;
        
        // TAGS APIs
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasUnitTag(this IEntity obj) { int tag = Unit; return obj.HasTag(ref tag); }
        /// <summary>
        /// AddTag receives the key by ref, and a const cannot be passed by ref, so the constant is
        /// first copied into the local tag. The bool the entity returns is passed back without
        /// interpretation.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool AddUnitTag(this IEntity obj) { int tag = Unit; return obj.AddTag(ref tag); }
        /// <summary>
        /// DelTag follows the same copy-to-local step. Whether false means the tag was absent is up
        /// to the entity, since nothing here inspects the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelUnitTag(this IEntity obj) { int tag = Unit; return obj.DelTag(ref tag); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasPlayerTag(this IEntity obj) { int tag = Player; return obj.HasTag(ref tag); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool AddPlayerTag(this IEntity obj) { int tag = Player; return obj.AddTag(ref tag); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelPlayerTag(this IEntity obj) { int tag = Player; return obj.DelTag(ref tag); }
        /// <summary>
        /// The Enemy group repeats the Unit pattern. An entity can carry several of these tags at
        /// once, because adding one tag never clears another here.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasEnemyTag(this IEntity obj) { int tag = Enemy; return obj.HasTag(ref tag); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool AddEnemyTag(this IEntity obj) { int tag = Enemy; return obj.AddTag(ref tag); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelEnemyTag(this IEntity obj) { int tag = Enemy; return obj.DelTag(ref tag); }
        /// <summary>
        /// Bullet is a tag key, separate from the BulletPool, BulletSpeed and other Bullet value
        /// keys listed below.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasBulletTag(this IEntity obj) { int tag = Bullet; return obj.HasTag(ref tag); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool AddBulletTag(this IEntity obj) { int tag = Bullet; return obj.AddTag(ref tag); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelBulletTag(this IEntity obj) { int tag = Bullet; return obj.DelTag(ref tag); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasInteractibleTag(this IEntity obj) { int tag = Interactible; return obj.HasTag(ref tag); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool AddInteractibleTag(this IEntity obj) { int tag = Interactible; return obj.AddTag(ref tag); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelInteractibleTag(this IEntity obj) { int tag = Interactible; return obj.DelTag(ref tag); }
        
        // ===============================================================================================================================================================
        // ANY COMPONENTS APIs
        // ===============================================================================================================================================================
        // COMPONENTS
        public const int Blackboard = -1714808635;
        /// <summary>
        /// Component keys follow and go to the value calls rather than the tag calls. Two constants
        /// with equal values would make their accessors read and write one shared slot.
        /// </summary>
        public const int BlackboardEnabled = -1928729450;
        public const int AiBehaviourTree = -534984656;
        /// <summary>
        /// Inside this class the simple names GameObject and Transform resolve to these constants,
        /// not to the Unity types. That is why every accessor below writes the types out in full as
        /// UnityEngine.GameObject and UnityEngine.Transform.
        /// </summary>
        public const int GameObject = 1482111001;
        public const int Transform = -180157682;
        public const int TransformCenter = 5813082;
        public const int Transforms = -62676721;
        public const int PlayerContextCharacterRequested = 1095661186;
        public const int ProxyEntityPool = 1282478185;
        /// <summary>
        /// Target and GameObject both end up holding a UnityEngine.GameObject, but under different
        /// keys, so each is stored and read independently.
        /// </summary>
        public const int Target = 1103309514;
        public const int TargetTransform = -1980913511;
        public const int TargetEntity = 656862518;
        public const int TargetReactiveEntity = -747182651;
        public const int TargetStoppingDistance = 784633410;
        public const int TargetPosition = -853629331;
        public const int Health = -915003867;
        public const int HealthIsGod = -250043576;
        public const int HealthMax = -519719034;
        public const int HealthDeathEvent = -712609503;
        public const int HealthRestoreEvent = 770114102;
        public const int HealthTakeDamageAction = -1416250589;
        public const int HealthTakeDamageEvent = 23829862;
        public const int HealthDeathBeforeHandlerEvent = 1798235035;
        public const int HealthDeathAfterHandlerEvent = -1191912350;
        public const int HealthRestoreHandlerEvent = -1419766698;
        public const int Damage = 375673178;
        public const int TakeDamageEvent = 1486057413;
        public const int DamageSource = 1554974777;
        public const int ShieldEnabled = 1709433301;
        public const int Shield = 423614430;
        public const int ShieldMax = 1513292463;
        public const int ShieldTakeDamageAction = -973462181;
        public const int ShieldTakeDamageEvent = 99812081;
        public const int HearAction = -301489431;
        public const int HearEvent = 1278091851;
        public const int RotateCondition = 1109699557;
        public const int RotateRequest = 280505477;
        public const int RotateEvent = -1495007129;
        public const int RotateSpeed = -1838353354;
        public const int RotateSpeedMultiplier = -1172105085;
        public const int RotateSpeedComputed = -1470525504;
        public const int RotateType = 346241196;
        public const int IsRotating = -1645996249;
        public const int MoveCondition = 1466174948;
        public const int MoveRequest = 608421636;
        public const int MoveEvent = 735308719;
        public const int MoveSpeed = 526065662;
        public const int MoveSpeedMultiplier = 266442934;
        public const int MoveSpeedComputed = 1353999001;
        public const int IsMoving = 120489994;
        public const int JumpCondition = -2140666110;
        public const int JumpRequest = 658120773;
        public const int JumpEvent = -1811156839;
        public const int JumpHeight = 881024350;
        public const int JumpHeightMultiplier = 1319090473;
        public const int JumpHeightComputed = 1628528914;
        public const int IsGrounded = 507951781;
        /// <summary>
        /// Each constant here only names a key. The value type for a key is fixed by the accessor
        /// group written for it, not by the constant.
        /// </summary>
        public const int Gravity = -1784669125;
        public const int BulletPool = 1915726678;
        public const int BulletVisualContainer = -2048521174;
        public const int BulletTriggerDispatcher = 1932855741;
        public const int BulletSpeed = -1993829856;
        public const int BulletDamage = 2130587105;
        public const int BulletDamageSource = -2068218599;
        public const int BulletLife = -999080914;
        public const int BallisticCurrentDistance = -1679404850;
        public const int BallisticParabolaHeight = 1138372397;
        public const int BallisticStartPosition = -1490058387;
        public const int BallisticEndPosition = 888582374;
        public const int FireAction = 1186461126;
        public const int FireBallisticAction = 868931395;
        public const int FireCondition = -280402907;
        public const int FireCountDown = -976830450;
        public const int FireType = -1905365303;
        public const int CombatRequest = 300098588;
        public const int CombatAction = 1548524393;
        public const int CombatCondition = -327412769;
        public const int CombatEvent = -1172534542;
        public const int ImpactPool = 21829233;
        public const int ImpactLife = -1223589623;
        public const int ImpactLayerMask = 399458853;
        public const int ImpactPhysicMaterials = 2095652738;
        public const int Team = 1691486497;
        public const int TeamIsFireFriendly = 806040936;
        public const int AttackDistance = -1518989931;
        public const int AttackStoppingDistance = -869456159;
        public const int WayPoints = 73344880;
        public const int WayPointIndex = 1960152928;
        public const int WayPointStoppingDistance = -683571240;
        public const int NavMeshCalculatePathAction = 186286554;
        public const int NavMeshCalculatedPathEvent = -299513486;
        public const int NavMeshCalculatedPathPoints = -774495311;
        public const int FsmCurrentState = 1931704771;
        public const int FsmRequestState = -1019791521;
        public const int InteractibleAction = 1424400189;
        public const int InteractibleEvent = 2099639231;
        public const int InteractTarget = -1016578270;
        public const int Lifetime = -997109026;
        public const int TriggerDispatcher = -1084234046;
        public const int Effects = -2018114250;
        public const int EffectApplyEvent = -548317938;
        public const int EffectDiscardEvent = -724057030;
        public const int WeaponKeyName = -545886241;
        public const int WeaponAmmo = -272221431;
        public const int WeaponAction = -2928987;
        public const int WeaponCondition = -399064105;
        public const int WeaponEvent = -1714867568;
        public const int WeaponEnterEvent = 1021429822;
        public const int WeaponExitEvent = 1752729003;
        public const int WeaponsStorage = 1565355309;
        public const int WeaponsAction = -956907874;
        public const int WeaponsCondition = -1615791003;
        public const int AnimatorDelegateDispatcher = -1387559066;
        public const int AnimatorDispatcher = 1645376494;
        public const int ProgressUiEvent = 1059593608;
        
        // COMPONENTS APIs - Blackboard
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static object GetBlackboard(this IEntity obj) { return obj.GetValueUnsafe<object>(Blackboard); }
        /// <summary>
        /// Returns a reference to the slot that GetValueUnsafe exposes, so assigning through it
        /// replaces the stored object in place and bypasses SetValue entirely. Unlike its
        /// neighbours it carries no inlining hint.
        /// </summary>
        public static ref object RefBlackboard(this IEntity obj) { return ref obj.GetValueUnsafe<object>(Blackboard); }
        /// <summary>
        /// Presence is left to the entity: value receives whatever TryGetValueUnsafe writes, so
        /// read it only when true comes back. Get above does no check of its own, so call Has or
        /// TryGet first when the blackboard may be absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryGetBlackboard(this IEntity obj, out object value) { return obj.TryGetValueUnsafe<object>(Blackboard, out value); }
        /// <summary>
        /// AddValue takes the value as ref object, so the argument is first copied into a local of
        /// type object. For a reference type this local holds the same reference as the caller's
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void AddBlackboard(this IEntity obj, object value) { object _value = value; obj.AddValue(Blackboard, ref _value); }
        /// <summary>
        /// Has reports only whether the key is present, passing on the entity's answer unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasBlackboard(this IEntity obj) { return obj.HasValue(Blackboard); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelBlackboard(this IEntity obj) { return obj.DelValue(Blackboard); }
        /// <summary>
        /// Set uses the same object local as Add. How adding differs from setting an existing key
        /// is decided by the entity's AddValue and SetValue, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void SetBlackboard(this IEntity obj, object value) { object _value = value; obj.SetValue(Blackboard, ref _value); }

        // COMPONENTS APIs - BlackboardEnabled
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static IReactiveVariable<bool> GetBlackboardEnabled(this IEntity obj) { return obj.GetValueUnsafe<IReactiveVariable<bool>>(BlackboardEnabled); }
        /// <summary>
        /// The enabled flag is held as an IReactiveVariable&lt;bool&gt; holder. Reassigning through
        /// this ref swaps which holder the entity keeps, and code still holding the previous holder
        /// does not see the swap.
        /// </summary>
        public static ref IReactiveVariable<bool> RefBlackboardEnabled(this IEntity obj) { return ref obj.GetValueUnsafe<IReactiveVariable<bool>>(BlackboardEnabled); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryGetBlackboardEnabled(this IEntity obj, out IReactiveVariable<bool> value) { return obj.TryGetValueUnsafe<IReactiveVariable<bool>>(BlackboardEnabled, out value); }
        /// <summary>
        /// Add and Set accept only IReactiveVariable&lt;bool&gt;. This keeps what goes into this
        /// key in line with the type that Get and TryGet request.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void AddBlackboardEnabled(this IEntity obj, IReactiveVariable<bool> value) { object _value = value; obj.AddValue(BlackboardEnabled, ref _value); }
        /// <summary>
        /// Has and Del here act on the BlackboardEnabled key only. Deleting this component leaves
        /// the Blackboard component itself in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasBlackboardEnabled(this IEntity obj) { return obj.HasValue(BlackboardEnabled); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelBlackboardEnabled(this IEntity obj) { return obj.DelValue(BlackboardEnabled); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void SetBlackboardEnabled(this IEntity obj, IReactiveVariable<bool> value) { object _value = value; obj.SetValue(BlackboardEnabled, ref _value); }

        // COMPONENTS APIs - AiBehaviourTree
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static IReactiveVariable<AtCoEntityNodeSo> GetAiBehaviourTree(this IEntity obj) { return obj.GetValueUnsafe<IReactiveVariable<AtCoEntityNodeSo>>(AiBehaviourTree); }
        /// <summary>
        /// The behaviour tree is stored as a reactive variable wrapping an AtCoEntityNodeSo. Ref
        /// gives write access to the holder slot, not to the node inside it.
        /// </summary>
        public static ref IReactiveVariable<AtCoEntityNodeSo> RefAiBehaviourTree(this IEntity obj) { return ref obj.GetValueUnsafe<IReactiveVariable<AtCoEntityNodeSo>>(AiBehaviourTree); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryGetAiBehaviourTree(this IEntity obj, out IReactiveVariable<AtCoEntityNodeSo> value) { return obj.TryGetValueUnsafe<IReactiveVariable<AtCoEntityNodeSo>>(AiBehaviourTree, out value); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void AddAiBehaviourTree(this IEntity obj, IReactiveVariable<AtCoEntityNodeSo> value) { object _value = value; obj.AddValue(AiBehaviourTree, ref _value); }
        /// <summary>
        /// A true result means a holder is stored under the key. It says nothing about the node the
        /// holder currently wraps.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasAiBehaviourTree(this IEntity obj) { return obj.HasValue(AiBehaviourTree); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelAiBehaviourTree(this IEntity obj) { return obj.DelValue(AiBehaviourTree); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void SetAiBehaviourTree(this IEntity obj, IReactiveVariable<AtCoEntityNodeSo> value) { object _value = value; obj.SetValue(AiBehaviourTree, ref _value); }

        // COMPONENTS APIs - GameObject
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static UnityEngine.GameObject GetGameObject(this IEntity obj) { return obj.GetValueUnsafe<UnityEngine.GameObject>(GameObject); }
        /// <summary>
        /// The GameObject key stores a UnityEngine.GameObject. Writing through this ref changes
        /// only this key's slot, never the Target slot, even though both hold the same type.
        /// </summary>
        public static ref UnityEngine.GameObject RefGameObject(this IEntity obj) { return ref obj.GetValueUnsafe<UnityEngine.GameObject>(GameObject); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryGetGameObject(this IEntity obj, out UnityEngine.GameObject value) { return obj.TryGetValueUnsafe<UnityEngine.GameObject>(GameObject, out value); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void AddGameObject(this IEntity obj, UnityEngine.GameObject value) { object _value = value; obj.AddValue(GameObject, ref _value); }
        /// <summary>
        /// HasGameObject reports only whether something is stored under the key. Nothing in this
        /// group checks whether the stored Unity object has since been destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasGameObject(this IEntity obj) { return obj.HasValue(GameObject); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelGameObject(this IEntity obj) { return obj.DelValue(GameObject); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void SetGameObject(this IEntity obj, UnityEngine.GameObject value) { object _value = value; obj.SetValue(GameObject, ref _value); }

        // COMPONENTS APIs - Transform
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static UnityEngine.Transform GetTransform(this IEntity obj) { return obj.GetValueUnsafe<UnityEngine.Transform>(Transform); }
        /// <summary>
        /// Transform and TransformCenter share the type UnityEngine.Transform but use separate
        /// keys, so an entity can hold two different transforms. Choose the accessor by key, not by
        /// type.
        /// </summary>
        public static ref UnityEngine.Transform RefTransform(this IEntity obj) { return ref obj.GetValueUnsafe<UnityEngine.Transform>(Transform); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryGetTransform(this IEntity obj, out UnityEngine.Transform value) { return obj.TryGetValueUnsafe<UnityEngine.Transform>(Transform, out value); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void AddTransform(this IEntity obj, UnityEngine.Transform value) { object _value = value; obj.AddValue(Transform, ref _value); }
        /// <summary>
        /// A true result depends only on the Transform key and says nothing about TransformCenter.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasTransform(this IEntity obj) { return obj.HasValue(Transform); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelTransform(this IEntity obj) { return obj.DelValue(Transform); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void SetTransform(this IEntity obj, UnityEngine.Transform value) { object _value = value; obj.SetValue(Transform, ref _value); }

        // COMPONENTS APIs - TransformCenter
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static UnityEngine.Transform GetTransformCenter(this IEntity obj) { return obj.GetValueUnsafe<UnityEngine.Transform>(TransformCenter); }
        public static ref UnityEngine.Transform RefTransformCenter(this IEntity obj) { return ref obj.GetValueUnsafe<UnityEngine.Transform>(TransformCenter); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryGetTransformCenter(this IEntity obj, out UnityEngine.Transform value) { return obj.TryGetValueUnsafe<UnityEngine.Transform>(TransformCenter, out value); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void AddTransformCenter(this IEntity obj, UnityEngine.Transform value) { object _value = value; obj.AddValue(TransformCenter, ref _value); }
        /// <summary>
        /// HasTransformCenter and DelTransformCenter affect only the TransformCenter key, so
        /// removing it leaves the Transform component in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasTransformCenter(this IEntity obj) { return obj.HasValue(TransformCenter); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelTransformCenter(this IEntity obj) { return obj.DelValue(TransformCenter); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void SetTransformCenter(this IEntity obj, UnityEngine.Transform value) { object _value = value; obj.SetValue(TransformCenter, ref _value); }

        // COMPONENTS APIs - Transforms
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static UnityEngine.Transform[] GetTransforms(this IEntity obj) { return obj.GetValueUnsafe<UnityEngine.Transform[]>(Transforms); }
        /// <summary>
        /// Transforms stores an array, and Get returns the array reference itself. Changing its
        /// elements therefore changes what every other reader of this component sees. Replacing the
        /// whole array needs Set or this Ref accessor.
        /// </summary>
        public static ref UnityEngine.Transform[] RefTransforms(this IEntity obj) { return ref obj.GetValueUnsafe<UnityEngine.Transform[]>(Transforms); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryGetTransforms(this IEntity obj, out UnityEngine.Transform[] value) { return obj.TryGetValueUnsafe<UnityEngine.Transform[]>(Transforms, out value); }
        /// <summary>
        /// An empty array or a null is passed to AddValue as given, and nothing here tells either
        /// apart from a filled array.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void AddTransforms(this IEntity obj, UnityEngine.Transform[] value) { object _value = value; obj.AddValue(Transforms, ref _value); }
        /// <summary>
        /// Has reports presence of the key only. It does not say whether the stored array has any
        /// elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasTransforms(this IEntity obj) { return obj.HasValue(Transforms); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelTransforms(this IEntity obj) { return obj.DelValue(Transforms); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void SetTransforms(this IEntity obj, UnityEngine.Transform[] value) { object _value = value; obj.SetValue(Transforms, ref _value); }

        // COMPONENTS APIs - PlayerContextCharacterRequested
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static IReactiveVariable<bool> GetPlayerContextCharacterRequested(this IEntity obj) { return obj.GetValueUnsafe<IReactiveVariable<bool>>(PlayerContextCharacterRequested); }
        /// <summary>
        /// This key also stores an IReactiveVariable&lt;bool&gt;, like BlackboardEnabled, but under
        /// its own number. The two flags never share a holder even though Get returns the same
        /// interface type for both.
        /// </summary>
        public static ref IReactiveVariable<bool> RefPlayerContextCharacterRequested(this IEntity obj) { return ref obj.GetValueUnsafe<IReactiveVariable<bool>>(PlayerContextCharacterRequested); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryGetPlayerContextCharacterRequested(this IEntity obj, out IReactiveVariable<bool> value) { return obj.TryGetValueUnsafe<IReactiveVariable<bool>>(PlayerContextCharacterRequested, out value); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void AddPlayerContextCharacterRequested(this IEntity obj, IReactiveVariable<bool> value) { object _value = value; obj.AddValue(PlayerContextCharacterRequested, ref _value); }
        /// <summary>
        /// Has checks only for a stored holder, not for the bool inside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasPlayerContextCharacterRequested(this IEntity obj) { return obj.HasValue(PlayerContextCharacterRequested); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelPlayerContextCharacterRequested(this IEntity obj) { return obj.DelValue(PlayerContextCharacterRequested); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void SetPlayerContextCharacterRequested(this IEntity obj, IReactiveVariable<bool> value) { object _value = value; obj.SetValue(PlayerContextCharacterRequested, ref _value); }

        // COMPONENTS APIs - ProxyEntityPool
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static IReactiveVariable<IEntityPool> GetProxyEntityPool(this IEntity obj) { return obj.GetValueUnsafe<IReactiveVariable<IEntityPool>>(ProxyEntityPool); }
        /// <summary>
        /// The IEntityPool is reached through a reactive variable. A caller must first get the
        /// holder, so rule out a missing component with Has or TryGet before reaching for the pool.
        /// </summary>
        public static ref IReactiveVariable<IEntityPool> RefProxyEntityPool(this IEntity obj) { return ref obj.GetValueUnsafe<IReactiveVariable<IEntityPool>>(ProxyEntityPool); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryGetProxyEntityPool(this IEntity obj, out IReactiveVariable<IEntityPool> value) { return obj.TryGetValueUnsafe<IReactiveVariable<IEntityPool>>(ProxyEntityPool, out value); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void AddProxyEntityPool(this IEntity obj, IReactiveVariable<IEntityPool> value) { object _value = value; obj.AddValue(ProxyEntityPool, ref _value); }
        /// <summary>
        /// Has and Del act on the holder slot. Deleting it removes the entity's link to the holder
        /// and does not touch the pool object itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool HasProxyEntityPool(this IEntity obj) { return obj.HasValue(ProxyEntityPool); }
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool DelProxyEntityPool(this IEntity obj) { return obj.DelValue(ProxyEntityPool); }
        /// <summary>
        /// Set, like Add, first copies the value into an object local, because SetValue takes it by
        /// ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static void SetProxyEntityPool(this IEntity obj, IReactiveVariable<IEntityPool> value) { object _value = value; obj.SetValue(ProxyEntityPool, ref _value); }

        // COMPONENTS APIs - Target
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static UnityEngine.GameObject GetTarget(this IEntity obj) { return obj.GetValueUnsafe<UnityEngine.GameObject>(Target); }
        /// <summary>
        /// Target holds a UnityEngine.GameObject under its own key, separate from the GameObject
        /// component. This ref gives direct write access to that slot and skips SetValue.
        /// </summary>
        public static ref UnityEngine.GameObject RefTarget(this IEntity obj) { return ref obj.GetValueUnsafe<UnityEngine.GameObject>(Target); }
    }
}
