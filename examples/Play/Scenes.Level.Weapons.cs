using System.Linq;
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using Game;
using SolbetorCommon;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static partial class Scenes
    {
        /// <summary>
        /// The player's weapons as child entities (melee on the left button, the shot on the right, the bomb on the
        /// middle) with the bullet and bomb prefabs; the clips whose events land the melee hit, the shot and the bomb;
        /// and a dummy to hit: a unit with health, shield and a ragdoll, 4 ahead of the player.
        /// </summary>
        static partial void AddWeapons(LevelParts level)
        {
            GameObject player = level.Player;
            var owner = player.GetComponent<SceneEntity>();
            var dispatcher = player.GetComponentInChildren<YuCoAnimatorDelegateDispatcher>();
            // The hit reaction plays on its own layer, over the others; the death state runs the death handlers (move
            // blocked on enter, the body hidden on exit, after the clip), so the health does not run them at once.
            ((AnimatorClips)player.GetComponentInChildren<Animator>().runtimeAnimatorController)
                .Add("WeaponMeleeTrigger", LevelClip(0.5f, 0.2f, "MeleeDamage"), Asset<GameWeaponStateMachineBehaviour>())
                .Add("WeaponShootTrigger", LevelClip(0.4f, 0.2f, "ShootEnd"), Asset<GameWeaponStateMachineBehaviour>())
                .Add("WeaponBombTrigger", LevelClip(0.6f, 0.3f, "BombBegin"), Asset<GameWeaponStateMachineBehaviour>())
                .Add(1, "TakeDamageTrigger", LevelClip(0.3f), Asset<GameTakeDamageStateMachineBehaviour>())
                .Add("HealthDeathTrigger", LevelClip(1f), Asset<GameDeathStateMachineBehaviour>());
            Fill(Field(player.GetComponent<GameBaseCoreCharacter>(), "healthInstaller"), "eventOnDeath", false);

            // Melee: a trigger box ahead of the character (clear of its own capsule and of the shot's line).
            GameObject melee = LevelWeapon("Melee", player);
            GameObject hitbox = Obj("Hitbox", melee.transform, new Vector3(0f, 0.6f, 1.2f));
            hitbox.layer = IgnoreRaycastLayer;
            Add<BoxCollider>(hitbox).isTrigger = true;
            Add<GameWeaponMeleeSceneInstaller>(melee, "ownerSceneEntity", owner, "animatorDelegateDispatcher", dispatcher,
                "triggerDispatcher", Add<YuCoTriggerDispatcher>(hitbox),
                "configSo", Asset<GameWeaponMeleeSo>("hitAudioEffect", Clip("hitAudioEffect")));

            GameObject shoot = LevelWeapon("Shoot", player);
            Add<GameWeaponShootSceneInstaller>(shoot, "ownerSceneEntity", owner, "animatorDelegateDispatcher", dispatcher,
                "shootNozzle", Obj("Nozzle", shoot.transform, new Vector3(0f, 1.4f, 0.8f)).transform,
                "poolContainer", Obj("Bullets", shoot.transform).transform,
                "configSo", Asset<GameWeaponShootSo>("bulletEntityPrefab", LevelBullet(), "nozzleAudioEffect", Clip("nozzleAudioEffect")));

            GameObject bomb = LevelWeapon("Bomb", player);
            Add<GameWeaponBombSceneInstaller>(bomb, "ownerSceneEntity", owner, "animatorDelegateDispatcher", dispatcher,
                "bombPoint", Obj("BombPoint", bomb.transform, new Vector3(0f, 0.25f, 1f)).transform,
                "poolContainer", Obj("Bombs", bomb.transform).transform,
                "configSo", Asset<GameWeaponBombSo>("bombPrefab", LevelBomb(), "installAudioEffect", Clip("installAudioEffect")));

            Fill(Field(player.GetComponent<GameBaseCoreCharacter>(), "weaponsInstaller"),
                "weapons", new[] { melee, shoot, bomb }.Select(w => w.GetComponent<SceneEntity>()).ToArray());

            // The dummy: a character that stands still; its ragdoll takes the force of hits that pass its shield.
            GameObject dummy = Obj("Dummy", null, new Vector3(0f, 0f, 4f));
            GameObject model = LevelBody(dummy).gameObject;
            var ragdoll = Add<AtCoRagdollDispatcher>(model);
            Add<Rigidbody>(Obj("Hips", model.transform, new Vector3(0f, 1f, 0f)));
            Add<AtCoTagUnitSceneInstaller>(dummy);
            GameBaseCoreCharacter core = LevelCore(dummy);
            Fill(Field(core, "healthInstaller"), "_health", new ReactiveInt(3));
            Fill(Field(core, "shieldInstaller"), "_shield", new ReactiveInt(1));
            Fill(Field(Add<AtCoRagdollSceneInstaller>(dummy), "_ragdollInstaller"), "ragdollDispatcher", ragdoll);
        }

        /// <summary>A weapon entity on the character.</summary>
        static GameObject LevelWeapon(string name, GameObject character)
        {
            GameObject weapon = Obj(name, character.transform);
            Add<SceneEntity>(weapon);
            return weapon;
        }

        /// <summary>A placeholder clip; its event (when named) goes to the animator's dispatcher at that time.</summary>
        static AnimationClip LevelClip(float length, float time = 0f, string animEvent = null)
        {
            var clip = new AnimationClip { length = length };
            if (animEvent != null)
            {
                clip.AddEvent(new AnimationEvent { functionName = "AnimEvent", stringParameter = animEvent, time = time });
            }

            return clip;
        }

        /// <summary>The bullet prefab: a small trigger shell that damages what it enters and leaves a hit effect.</summary>
        static SceneEntity LevelBullet()
        {
            GameObject bullet = EngineHost.NewPrefab("Bullet");
            var entity = Add<SceneEntity>(bullet);
            AddTransform(bullet);
            GameObject visual = Obj("Visual", bullet.transform);
            Add<SceneEntityProxy>(visual, "_source", entity);
            GameObject shell = EngineHost.NewPrefab("Shell");
            shell.layer = IgnoreRaycastLayer;
            Add<SphereCollider>(shell).radius = 0.1f;
            Add<AtCoBulletInstaller>(bullet, "bulletVisualContainer", visual.transform, "bulletEntitySo",
                Asset<AtCoBulletEntitySo>("bulletPrefab", shell, "takeDamageLayerMask", (LayerMask)Physics.DefaultRaycastLayers,
                    "hitVFX", Add<ParticleSystem>(EngineHost.NewPrefab("Hit")), "hitSFX", Clip("hitSFX")));
            return entity;
        }

        /// <summary>The bomb prefab: its countdown fills the progress bar; the explosion reaches units on every layer.</summary>
        static SceneEntity LevelBomb()
        {
            GameObject bomb = EngineHost.NewPrefab("Bomb");
            var entity = Add<SceneEntity>(bomb);
            AddTransform(bomb);
            Add<AtCoProxyEntityPoolSceneInstaller>(bomb);
            Add<GameBombSceneInstaller>(bomb, "configSo", Asset<GameBombEntitySo>("damageLayerMask", (LayerMask)Physics.DefaultRaycastLayers,
                    "soundEffect", Clip("soundEffect"), "visualEffect", Add<ParticleSystem>(EngineHost.NewPrefab("Explosion"))),
                "progressBarUi", Add<AtCoProgressBarUi>(bomb, "_progressBar", Add<Image>(Obj("BombProgress", bomb.transform))),
                "radiusUiMin", Obj("RadiusMin", bomb.transform).transform, "radiusUiMax", Obj("RadiusMax", bomb.transform).transform);
            return entity;
        }
    }
}
