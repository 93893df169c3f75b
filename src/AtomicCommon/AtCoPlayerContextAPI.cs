using System.Runtime.CompilerServices;
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;

namespace AtomicCommon
{
	/// <summary>
	/// Методы расширения API для контекста <see cref="IAtCoPlayerContext"/>.
	/// </summary>
	public static class AtCoPlayerContextAPI
	{
		/// <summary>
		/// Fixed integer keys into the context's storage; each must stay unique among the keys
		/// stored in the same context.
		/// </summary>
		public const int Character = 294335127;
		public const int CharacterRequestAction = 697427947;
		public const int CharacterRequestEvent = 230921264;

		/// <summary>
		/// Получить данные по ключу <see cref="Character"/>.
		/// Данные IValue{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IValue<IEntity> GetCharacter(this IAtCoPlayerContext obj) => obj.GetValue<IValue<IEntity>>(Character);

		/// <summary>
		/// Попытаться получить данные по ключу <see cref="Character"/>.
		/// Данные IValue{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetCharacter(this IAtCoPlayerContext obj, out IValue<IEntity> value) => obj.TryGetValue(Character, out value);

		/// <summary>
		/// Добавить данные по ключу <see cref="Character"/>.
		/// IValue{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddCharacter(this IAtCoPlayerContext obj, IValue<IEntity> value) => obj.AddValue(Character, value);

		/// <summary>
		/// Проверить наличие данных по ключу <see cref="Character"/>.
		/// IValue{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasCharacter(this IAtCoPlayerContext obj) => obj.HasValue(Character);

		/// <summary>
		/// Удалить данные по ключу <see cref="Character"/>.
		/// IValue{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelCharacter(this IAtCoPlayerContext obj) => obj.DelValue(Character);

		/// <summary>
		/// Установить данные по ключу <see cref="Character"/>.
		/// IValue{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetCharacter(this IAtCoPlayerContext obj, IValue<IEntity> value) => obj.SetValue(Character, value);
		
		
		/// <summary>
		/// Получить данные по ключу <see cref="CharacterRequestAction"/>.
		/// Данные IAction{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IAction<IEntity> GetCharacterRequestAction(this IAtCoPlayerContext obj) => obj.GetValue<IAction<IEntity>>(CharacterRequestAction);

		/// <summary>
		/// Попытаться получить данные по ключу <see cref="CharacterRequestAction"/>.
		/// Данные IAction{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetCharacterRequestAction(this IAtCoPlayerContext obj, out IAction<IEntity> value) => obj.TryGetValue(CharacterRequestAction, out value);

		/// <summary>
		/// Добавить данные по ключу <see cref="CharacterRequestAction"/>.
		/// IAction{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddCharacterRequestAction(this IAtCoPlayerContext obj, IAction<IEntity> value) => obj.AddValue(CharacterRequestAction, value);

		/// <summary>
		/// Проверить наличие данных по ключу <see cref="CharacterRequestAction"/>.
		/// IAction{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasCharacterRequestAction(this IAtCoPlayerContext obj) => obj.HasValue(CharacterRequestAction);

		/// <summary>
		/// Удалить данные по ключу <see cref="CharacterRequestAction"/>.
		/// IAction{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelCharacterRequestAction(this IAtCoPlayerContext obj) => obj.DelValue(CharacterRequestAction);

		/// <summary>
		/// Установить данные по ключу <see cref="CharacterRequestAction"/>.
		/// IAction{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetCharacterRequestAction(this IAtCoPlayerContext obj, IAction<IEntity> value) => obj.SetValue(CharacterRequestAction, value);
		
		
		/// <summary>
		/// Получить данные по ключу <see cref="CharacterRequestEvent"/>.
		/// Данные IEvent{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IEvent<IEntity> GetCharacterRequestEvent(this IAtCoPlayerContext obj) => obj.GetValue<IEvent<IEntity>>(CharacterRequestEvent);

		/// <summary>
		/// Попытаться получить данные по ключу <see cref="CharacterRequestEvent"/>.
		/// Данные IEvent{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool TryGetCharacterRequestEvent(this IAtCoPlayerContext obj, out IEvent<IEntity> value) => obj.TryGetValue(CharacterRequestEvent, out value);

		/// <summary>
		/// Добавить данные по ключу <see cref="CharacterRequestEvent"/>.
		/// IEvent{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool AddCharacterRequestEvent(this IAtCoPlayerContext obj, IEvent<IEntity> value) => obj.AddValue(CharacterRequestEvent, value);

		/// <summary>
		/// Проверить наличие данных по ключу <see cref="CharacterRequestEvent"/>.
		/// IEvent{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool HasCharacterRequestEvent(this IAtCoPlayerContext obj) => obj.HasValue(CharacterRequestEvent);

		/// <summary>
		/// Удалить данные по ключу <see cref="CharacterRequestEvent"/>.
		/// IEvent{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool DelCharacterRequestEvent(this IAtCoPlayerContext obj) => obj.DelValue(CharacterRequestEvent);

		/// <summary>
		/// Установить данные по ключу <see cref="CharacterRequestEvent"/>.
		/// IEvent{IEntity}.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SetCharacterRequestEvent(this IAtCoPlayerContext obj, IEvent<IEntity> value) => obj.SetValue(CharacterRequestEvent, value);
	}
}
