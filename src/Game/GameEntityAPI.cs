/*
 * Typed extension accessors over IEntity, each bound to one integer key: tag helpers for the bomb
 * and pickupable markers, and value helpers for the AI blackboard and the pickupable action. Every
 * family repeats one pattern. The tag helpers forward to HasTag, AddTag and DelTag; the value
 * helpers forward to GetValueUnsafe, TryGetValueUnsafe, AddValue, HasValue, DelValue and SetValue,
 * passing only the key and the type argument.
 */
using System.Runtime.CompilerServices;
using Atomic.Entities;
using Atomic.Elements;

namespace Game
{
    public static class GameEntityAPI
    {
        /// <summary>
        /// The keys are opaque identifiers: every accessor of one entry must pass the same
        /// constant, and two entries sharing a key would address the same slot.
        /// </summary>
        public const int GameBombEntity = 1203822850;
        public const int GamePickupable = -1313784664;
        /// <summary>
        /// Inside this class the simple name GameAiBlackboard means this constant in expressions
        /// and the class in type positions. So
        /// GetValueUnsafe&lt;GameAiBlackboard&gt;(GameAiBlackboard) reads the class-typed value
        /// stored under this key.
        /// </summary>
        public const int GameAiBlackboard = 371027583;
        public const int GamePickupableAction = -1330843016;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasGameBombEntityTag(this IEntity obj)
        {
            return obj.HasTag(GameBombEntity);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddGameBombEntityTag(this IEntity obj)
        {
            return obj.AddTag(GameBombEntity);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelGameBombEntityTag(this IEntity obj)
        {
            return obj.DelTag(GameBombEntity);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasGamePickupableTag(this IEntity obj)
        {
            return obj.HasTag(GamePickupable);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool AddGamePickupableTag(this IEntity obj)
        {
            return obj.AddTag(GamePickupable);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelGamePickupableTag(this IEntity obj)
        {
            return obj.DelTag(GamePickupable);
        }

        /// <summary>
        /// AggressiveInlining asks the JIT to inline these one-line forwards; the Ref methods don't
        /// carry it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static GameAiBlackboard GetGameAiBlackboard(this IEntity obj)
        {
            return obj.GetValueUnsafe<GameAiBlackboard>(GameAiBlackboard);
        }
        
        /// <summary>
        /// Returns the location GetValueUnsafe refers to rather than a copy of it, so assigning
        /// through the result writes to that location.
        /// </summary>
        public static ref GameAiBlackboard RefGameAiBlackboard(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<GameAiBlackboard>(GameAiBlackboard);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetGameAiBlackboard(this IEntity obj, out GameAiBlackboard value)
        {
            return obj.TryGetValueUnsafe<GameAiBlackboard>(GameAiBlackboard, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddGameAiBlackboard(this IEntity obj, GameAiBlackboard value)
        {
            // value is a by-value parameter, so the ref passed here points at this method's own
            // copy, not at the caller's variable.
            obj.AddValue(GameAiBlackboard, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasGameAiBlackboard(this IEntity obj)
        {
            return obj.HasValue(GameAiBlackboard);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelGameAiBlackboard(this IEntity obj)
        {
            return obj.DelValue(GameAiBlackboard);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetGameAiBlackboard(this IEntity obj, GameAiBlackboard value)
        {
            obj.SetValue(GameAiBlackboard, ref value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IAction GetGamePickupableAction(this IEntity obj)
        {
            // The action accessors mirror the blackboard ones, with IAction as the stored type.
            return obj.GetValueUnsafe<IAction>(GamePickupableAction);
        }
        
        public static ref IAction RefGamePickupableAction(this IEntity obj)
        {
            return ref obj.GetValueUnsafe<IAction>(GamePickupableAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryGetGamePickupableAction(this IEntity obj, out IAction value)
        {
            return obj.TryGetValueUnsafe<IAction>(GamePickupableAction, out value);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void AddGamePickupableAction(this IEntity obj, IAction value)
        {
            obj.AddValue(GamePickupableAction, ref value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool HasGamePickupableAction(this IEntity obj)
        {
            return obj.HasValue(GamePickupableAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool DelGamePickupableAction(this IEntity obj)
        {
            return obj.DelValue(GamePickupableAction);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetGamePickupableAction(this IEntity obj, IAction value)
        {
            obj.SetValue(GamePickupableAction, ref value);
        }

    }
}
