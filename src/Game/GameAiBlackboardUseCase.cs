/*
 * Static helpers that read and write an AI character's blackboard. They cover state checks,
 * switches of the far field-of-view material, target detection by hearing or sight, and the loss
 * point. Every helper goes through Bb, so the entity's blackboard must be a
 * GameAiBlackboardCharacter.
 */
using AtomicCommon;
using Atomic.Entities;
using YusamCommon;
using UnityEngine;

namespace Game
{
    public static class GameAiBlackboardUseCase
    {
        /// <summary>
        /// Uses an as-cast, so any other blackboard type yields null, and every helper below then
        /// throws NullReferenceException on member access.
        /// </summary>
        public static GameAiBlackboardCharacter Bb( this IEntity entity )
        {
            return entity.GetBlackboard() as GameAiBlackboardCharacter;
        }

        public static bool IsState( IEntity entity, GameAiStateCharacter target )
        {
            return Bb( entity ).currentState.Value == target;
        }

        public static void SetFieldOfViewNormal( IEntity entity )
        {
            Bb( entity ).fieldOfView.SetMaterialFar( Bb( entity ).fieldOfViewMaterialNormal );
        }

        public static void SetFieldOfViewDetect( IEntity entity )
        {
            Bb( entity ).fieldOfView.SetMaterialFar( Bb( entity ).fieldOfViewMaterialDetect );
        }

        public static void SetFieldOfViewAttack( IEntity entity )
        {
            Bb( entity ).fieldOfView.SetMaterialFar( Bb( entity ).fieldOfViewMaterialAttack );
        }

        /// <summary>
        /// Clears the target first, so an empty far-target list leaves the character with no target
        /// and returns false.
        /// </summary>
        public static bool DetectTargetByFieldOfView( IEntity entity )
        {
            Bb( entity ).hasTargetEntity.Value = false;
            Bb( entity ).targetEntity.Value    = null;

            if ( Bb( entity ).fieldOfView.GetFarTargets().Count == 0 )
            {
                return false;
            }

            float minDistanceSqr = float.MaxValue;

            foreach ( var target in Bb( entity ).fieldOfView.GetFarTargets() )
            {
                // Targets without an entity or a transform are skipped; if all of them are
                // skipped, the target stays null and false is returned.
                if ( target.TryGetEntity( out IEntity targetEntity ) == false )
                {
                    continue;
                }

                if ( targetEntity.HasTransform() == false )
                {
                    continue;
                }

                Vector3 dirTarget     = targetEntity.GetTransform().position - entity.GetTransform().position;
                float   distanceSqr   = dirTarget.sqrMagnitude;
                // A strict less-than keeps the first of equally near targets. Example: squared
                // distances of 25 and 9 leave the target at 9.
                if ( distanceSqr < minDistanceSqr )
                {
                    Bb( entity ).targetEntity.Value = targetEntity;
                    minDistanceSqr                  = distanceSqr;
                }
            }

            Bb( entity ).hasTargetEntity.Value = Bb( entity ).targetEntity.Value != null;

            return Bb( entity ).hasTargetEntity.Value;
        }

        public static bool DetectTargetByPlayerStepHear( IEntity entity )
        {
            // With no player set, this returns false without clearing the current target; the
            // callers then run sight detection, which does clear it.
            if ( Bb( entity ).Player == null )
            {
                return false;
            }

            Bb( entity ).hasTargetEntity.Value = false;
            Bb( entity ).targetEntity.Value    = null;

            Vector3 dir = Bb( entity ).Player.GetTransform().position - entity.GetTransform().position;
            // Plain distance with an inclusive bound and no view test: with hearStepRadius 3, a
            // player exactly 3 away is heard.
            if ( dir.magnitude <= Bb( entity ).hearStepRadius )
            {
                Bb( entity ).targetEntity.Value    = Bb( entity ).Player;
                Bb( entity ).hasTargetEntity.Value = Bb( entity ).targetEntity.Value != null;
            }

            return Bb( entity ).hasTargetEntity.Value;
        }

        public static bool HasTarget( IEntity entity )
        {
            return Bb( entity ).hasTargetEntity.Value;
        }

        public static IEntity GetTarget( IEntity entity )
        {
            return Bb( entity ).targetEntity.Value;
        }

        public static bool HasLossPoint( IEntity entity )
        {
            return Bb( entity ).hasLossPoint.Value;
        }

        public static void ResetHasLossPoint( IEntity entity )
        {
            Bb( entity ).hasLossPoint.Value = false;
        }

        /// <summary>
        /// Requires a non-null target; stores the target's current position and raises the
        /// loss-point flag.
        /// </summary>
        public static void SaveLossPoint( IEntity entity )
        {
            Bb( entity ).lossPoint.Value    = GetTarget( entity ).GetTransform().position;
            Bb( entity ).hasLossPoint.Value = true;
        }
    }
}
