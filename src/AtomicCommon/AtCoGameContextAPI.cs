/*
 * Typed extension accessors over an IAtCoGameContext's key-value store, with six per entry: Get,
 * TryGet, Add, Has, Del and Set. Each group pairs one int key constant with one value type, so
 * callers write context.GetBulletPool() instead of repeating the key and generic argument at every
 * site. Every method is a single forwarding call into the context's own GetValue, TryGetValue,
 * AddValue, HasValue, DelValue or SetValue. Presence checks, duplicate handling and missing-key
 * behaviour are therefore whatever the context implements. The only state involved is the
 * context's store; this class holds nothing beyond its constants.
 */
using System.Runtime.CompilerServices;
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon{
	/// <summary>
	/// Static so its methods can be extension methods on IAtCoGameContext; the this-parameter obj
	/// is the context whose store is read or written.
	/// </summary>
	public static class AtCoGameContextAPI{
		/// <summary>
		/// Key under which each value lives in the context. All fifteen constants are distinct, and
		/// every accessor for an entry must use the same one. If a value here changes, data stored
		/// under the old key is no longer seen by these methods. If two entries share one number,
		/// their accessors share one slot.
		/// </summary>
		public const int Canvas = -1573689042;
		public const int SystemContainer = -1967348540;
		public const int BulletPool = 1915726678;
		public const int EntityPool = 1931115573;
		public const int WorldContainer = 1394070137;
		/// <summary>
		/// PlayerContext, InputContext and CameraContext hold whole objects typed as the player,
		/// input and camera context interfaces, reached through this game context.
		/// </summary>
		public const int PlayerContext = -122845622;
		public const int InputContext = 5638596;
		public const int CameraContext = 1657972577;
		/// <summary>
		/// CursorVisible, GameState and GameLevelMaxKeys are stored as reactive variable objects,
		/// not as raw bool, enum or int values; see the matching accessors below.
		/// </summary>
		public const int CursorVisible = 1294225033;
		public const int GameState = 1452499819;
		/// <summary>
		/// GameHud and GameLevel carry no declared type: their accessors use object, so readers
		/// must cast the result themselves.
		/// </summary>
		public const int GameHud = -735311823;
		public const int GameLevel = 1877638531;
		public const int GameLevelMaxKeys = -2011079005;
		/// <summary>
		/// Two separate keys hold two actions of the same type, IAction&lt;IEntity&gt;. Swapping
		/// them would call the wrong handler with no compile error.
		/// </summary>
		public const int PointerAddAction = 61509480;
		public const int PointerDelAction = -1233615650;

		/// <summary>
		/// AggressiveInlining asks the JIT to inline these one-line forwards; it is a hint, not a
		/// guarantee. In type positions such as the return type and the generic argument, Canvas
		/// resolves to UnityEngine.Canvas, because type lookup skips fields. In argument position,
		/// Canvas is the int constant declared above.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static Canvas GetCanvas(this IAtCoGameContext obj){
			return obj.GetValue<Canvas>(Canvas);
		}

		/// <summary>
		/// Returns the context's TryGetValue result, and the out value is whatever that call
		/// assigns, so check the bool before using it.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetCanvas(this IAtCoGameContext obj, out Canvas value){
			return obj.TryGetValue(Canvas, out value);
		}


		/// <summary>
		/// Add and Set differ: Add returns the bool from the context's AddValue, while Set returns
		/// nothing. Only Add tells the caller whether the store accepted the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddCanvas(this IAtCoGameContext obj, Canvas value){
			return obj.AddValue(Canvas, value);
		}

		/// <summary>
		/// HasValue takes only the key, so it cannot check that the stored object is actually a
		/// Canvas.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasCanvas(this IAtCoGameContext obj){
			return obj.HasValue(Canvas);
		}

		/// <summary>
		/// Del drops the key through the context's DelValue and passes its result back. The Canvas
		/// object itself is not destroyed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelCanvas(this IAtCoGameContext obj){
			return obj.DelValue(Canvas);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetCanvas(this IAtCoGameContext obj, Canvas value){
			obj.SetValue(Canvas, value);
		}

		/// <summary>
		/// SystemContainer and WorldContainer below are both stored as Transform under different
		/// keys. Passing one where the other is expected still type-checks; only the key keeps them
		/// apart.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static Transform GetSystemContainer(this IAtCoGameContext obj){
			return obj.GetValue<Transform>(SystemContainer);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetSystemContainer(this IAtCoGameContext obj, out Transform value){
			return obj.TryGetValue(SystemContainer, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddSystemContainer(this IAtCoGameContext obj, Transform value){
			return obj.AddValue(SystemContainer, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasSystemContainer(this IAtCoGameContext obj){
			return obj.HasValue(SystemContainer);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelSystemContainer(this IAtCoGameContext obj){
			return obj.DelValue(SystemContainer);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetSystemContainer(this IAtCoGameContext obj, Transform value){
			obj.SetValue(SystemContainer, value);
		}

		/// <summary>
		/// BulletPool is typed as IEntityPool, while EntityPool below is IGenericSceneEntityPool.
		/// The two entries are independent even though both are pools.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IEntityPool GetBulletPool(this IAtCoGameContext obj){
			return obj.GetValue<IEntityPool>(BulletPool);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetBulletPool(this IAtCoGameContext obj, out IEntityPool value){
			return obj.TryGetValue(BulletPool, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddBulletPool(this IAtCoGameContext obj, IEntityPool value){
			return obj.AddValue(BulletPool, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasBulletPool(this IAtCoGameContext obj){
			return obj.HasValue(BulletPool);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelBulletPool(this IAtCoGameContext obj){
			return obj.DelValue(BulletPool);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetBulletPool(this IAtCoGameContext obj, IEntityPool value){
			obj.SetValue(BulletPool, value);
		}

		/// <summary>
		/// The typed wrappers keep one type per key. Writing a different type under EntityPool
		/// through the context's raw methods bypasses that, and this generic read still expects
		/// IGenericSceneEntityPool.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IGenericSceneEntityPool GetEntityPool(this IAtCoGameContext obj){
			return obj.GetValue<IGenericSceneEntityPool>(EntityPool);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetEntityPool(this IAtCoGameContext obj, out IGenericSceneEntityPool value){
			return obj.TryGetValue(EntityPool, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddEntityPool(this IAtCoGameContext obj, IGenericSceneEntityPool value){
			return obj.AddValue(EntityPool, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasEntityPool(this IAtCoGameContext obj){
			return obj.HasValue(EntityPool);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelEntityPool(this IAtCoGameContext obj){
			return obj.DelValue(EntityPool);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetEntityPool(this IAtCoGameContext obj, IGenericSceneEntityPool value){
			obj.SetValue(EntityPool, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static Transform GetWorldContainer(this IAtCoGameContext obj){
			return obj.GetValue<Transform>(WorldContainer);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetWorldContainer(this IAtCoGameContext obj, out Transform value){
			return obj.TryGetValue(WorldContainer, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddWorldContainer(this IAtCoGameContext obj, Transform value){
			return obj.AddValue(WorldContainer, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasWorldContainer(this IAtCoGameContext obj){
			return obj.HasValue(WorldContainer);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelWorldContainer(this IAtCoGameContext obj){
			return obj.DelValue(WorldContainer);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetWorldContainer(this IAtCoGameContext obj, Transform value){
			obj.SetValue(WorldContainer, value);
		}

		/// <summary>
		/// Lets code that holds only the game context reach the player context. Callers that may
		/// run before it is added should use TryGetPlayerContext, which reports presence through
		/// its bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IAtCoPlayerContext GetPlayerContext(this IAtCoGameContext obj){
			return obj.GetValue<IAtCoPlayerContext>(PlayerContext);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetPlayerContext(this IAtCoGameContext obj, out IAtCoPlayerContext value){
			return obj.TryGetValue(PlayerContext, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddPlayerContext(this IAtCoGameContext obj, IAtCoPlayerContext value){
			return obj.AddValue(PlayerContext, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasPlayerContext(this IAtCoGameContext obj){
			return obj.HasValue(PlayerContext);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelPlayerContext(this IAtCoGameContext obj){
			return obj.DelValue(PlayerContext);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetPlayerContext(this IAtCoGameContext obj, IAtCoPlayerContext value){
			obj.SetValue(PlayerContext, value);
		}

		/// <summary>
		/// Input and camera contexts follow the same pattern as PlayerContext: one interface-typed
		/// object per key, replaced as a whole by Set.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IAtCoInputContext GetInputContext(this IAtCoGameContext obj){
			return obj.GetValue<IAtCoInputContext>(InputContext);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetInputContext(this IAtCoGameContext obj, out IAtCoInputContext value){
			return obj.TryGetValue(InputContext, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddInputContext(this IAtCoGameContext obj, IAtCoInputContext value){
			return obj.AddValue(InputContext, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasInputContext(this IAtCoGameContext obj){
			return obj.HasValue(InputContext);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelInputContext(this IAtCoGameContext obj){
			return obj.DelValue(InputContext);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetInputContext(this IAtCoGameContext obj, IAtCoInputContext value){
			obj.SetValue(InputContext, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IAtCoCameraContext GetCameraContext(this IAtCoGameContext obj){
			return obj.GetValue<IAtCoCameraContext>(CameraContext);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetCameraContext(this IAtCoGameContext obj, out IAtCoCameraContext value){
			return obj.TryGetValue(CameraContext, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddCameraContext(this IAtCoGameContext obj, IAtCoCameraContext value){
			return obj.AddValue(CameraContext, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasCameraContext(this IAtCoGameContext obj){
			return obj.HasValue(CameraContext);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelCameraContext(this IAtCoGameContext obj){
			return obj.DelValue(CameraContext);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetCameraContext(this IAtCoGameContext obj, IAtCoCameraContext value){
			obj.SetValue(CameraContext, value);
		}

		/// <summary>
		/// Get hands back the reactive variable object, not its bool; reading or changing the
		/// cursor flag goes through that object.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IReactiveVariable<bool> GetCursorVisible(this IAtCoGameContext obj){
			return obj.GetValue<IReactiveVariable<bool>>(CursorVisible);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetCursorVisible(this IAtCoGameContext obj, out IReactiveVariable<bool> value){
			return obj.TryGetValue(CursorVisible, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddCursorVisible(this IAtCoGameContext obj, IReactiveVariable<bool> value){
			return obj.AddValue(CursorVisible, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasCursorVisible(this IAtCoGameContext obj){
			return obj.HasValue(CursorVisible);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelCursorVisible(this IAtCoGameContext obj){
			return obj.DelValue(CursorVisible);
		}

		/// <summary>
		/// Replaces the variable object stored under the key, not the bool held inside it. Code
		/// that fetched the earlier variable keeps its reference to that earlier object, which is
		/// no longer the one passed in here.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetCursorVisible(this IAtCoGameContext obj, IReactiveVariable<bool> value){
			obj.SetValue(CursorVisible, value);
		}

		/// <summary>
		/// Same reactive-variable pattern as CursorVisible, holding an AtCoGameState.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IReactiveVariable<AtCoGameState> GetGameState(this IAtCoGameContext obj){
			return obj.GetValue<IReactiveVariable<AtCoGameState>>(GameState);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetGameState(this IAtCoGameContext obj, out IReactiveVariable<AtCoGameState> value){
			return obj.TryGetValue(GameState, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddGameState(this IAtCoGameContext obj, IReactiveVariable<AtCoGameState> value){
			return obj.AddValue(GameState, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasGameState(this IAtCoGameContext obj){
			return obj.HasValue(GameState);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelGameState(this IAtCoGameContext obj){
			return obj.DelValue(GameState);
		}

		/// <summary>
		/// As with SetCursorVisible, this swaps the whole variable object rather than changing the
		/// current state value inside it.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetGameState(this IAtCoGameContext obj, IReactiveVariable<AtCoGameState> value){
			obj.SetValue(GameState, value);
		}

		/// <summary>
		/// Uses the non-generic GetValue, so the result is a plain object. Callers cast it to the
		/// HUD's real type, and a wrong cast is only caught at runtime, not at compile time.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static object GetGameHud(this IAtCoGameContext obj){
			return obj.GetValue(GameHud);
		}

		/// <summary>
		/// Any stored value satisfies an out object, so a successful TryGet says nothing about the
		/// object's type.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetGameHud(this IAtCoGameContext obj, out object value){
			return obj.TryGetValue(GameHud, out value);
		}


		/// <summary>
		/// AddGameHud accepts any object, so nothing at compile time stops storing the wrong kind
		/// of value under this key.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddGameHud(this IAtCoGameContext obj, object value){
			return obj.AddValue(GameHud, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelGameHud(this IAtCoGameContext obj){
			return obj.DelValue(GameHud);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetGameHud(this IAtCoGameContext obj, object value){
			obj.SetValue(GameHud, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasGameHud(this IAtCoGameContext obj){
			return obj.HasValue(GameHud);
		}

		/// <summary>
		/// GameLevel follows the untyped GameHud pattern: object in, object out, with type checks
		/// left to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static object GetGameLevel(this IAtCoGameContext obj){
			return obj.GetValue(GameLevel);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetGameLevel(this IAtCoGameContext obj, out object value){
			return obj.TryGetValue(GameLevel, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddGameLevel(this IAtCoGameContext obj, object value){
			return obj.AddValue(GameLevel, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelGameLevel(this IAtCoGameContext obj){
			return obj.DelValue(GameLevel);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetGameLevel(this IAtCoGameContext obj, object value){
			obj.SetValue(GameLevel, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasGameLevel(this IAtCoGameContext obj){
			return obj.HasValue(GameLevel);
		}

		/// <summary>
		/// The int is held inside an IReactiveVariable&lt;int&gt;. Get returns that variable, and
		/// the number is read or changed through it.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IReactiveVariable<int> GetGameLevelMaxKeys(this IAtCoGameContext obj){
			return obj.GetValue<IReactiveVariable<int>>(GameLevelMaxKeys);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetGameLevelMaxKeys(this IAtCoGameContext obj, out IReactiveVariable<int> value){
			return obj.TryGetValue(GameLevelMaxKeys, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddGameLevelMaxKeys(this IAtCoGameContext obj, IReactiveVariable<int> value){
			return obj.AddValue(GameLevelMaxKeys, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasGameLevelMaxKeys(this IAtCoGameContext obj){
			return obj.HasValue(GameLevelMaxKeys);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelGameLevelMaxKeys(this IAtCoGameContext obj){
			return obj.DelValue(GameLevelMaxKeys);
		}

		/// <summary>
		/// Replaces the variable, not the int inside it; see SetCursorVisible.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetGameLevelMaxKeys(this IAtCoGameContext obj, IReactiveVariable<int> value){
			obj.SetValue(GameLevelMaxKeys, value);
		}

		/// <summary>
		/// Returns the stored IAction&lt;IEntity&gt; for the add slot. Invoking it with an entity
		/// is up to the caller, and nothing here checks the entity passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IAction<IEntity> GetPointerAddAction(this IAtCoGameContext obj){
			return obj.GetValue<IAction<IEntity>>(PointerAddAction);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetPointerAddAction(this IAtCoGameContext obj, out IAction<IEntity> value){
			return obj.TryGetValue(PointerAddAction, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddPointerAddAction(this IAtCoGameContext obj, IAction<IEntity> value){
			return obj.AddValue(PointerAddAction, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasPointerAddAction(this IAtCoGameContext obj){
			return obj.HasValue(PointerAddAction);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelPointerAddAction(this IAtCoGameContext obj){
			return obj.DelValue(PointerAddAction);
		}

		/// <summary>
		/// Set takes one IAction&lt;IEntity&gt; and stores it under the PointerAddAction key via
		/// SetValue; it does not invoke the action.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetPointerAddAction(this IAtCoGameContext obj, IAction<IEntity> value){
			obj.SetValue(PointerAddAction, value);
		}

		/// <summary>
		/// Reads the delete slot, which is a separate key from PointerAddAction even though the
		/// value type is identical.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IAction<IEntity> GetPointerDelAction(this IAtCoGameContext obj){
			return obj.GetValue<IAction<IEntity>>(PointerDelAction);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetPointerDelAction(this IAtCoGameContext obj, out IAction<IEntity> value){
			return obj.TryGetValue(PointerDelAction, out value);
		}


		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddPointerDelAction(this IAtCoGameContext obj, IAction<IEntity> value){
			return obj.AddValue(PointerDelAction, value);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasPointerDelAction(this IAtCoGameContext obj){
			return obj.HasValue(PointerDelAction);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelPointerDelAction(this IAtCoGameContext obj){
			return obj.DelValue(PointerDelAction);
		}

		/// <summary>
		/// Stores the action under PointerDelAction. When editing, keep this key in step with
		/// GetPointerDelAction and the other accessors of this group.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetPointerDelAction(this IAtCoGameContext obj, IAction<IEntity> value){
			obj.SetValue(PointerDelAction, value);
		}
	}
}
