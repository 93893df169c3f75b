/*
 * Builds a text snapshot of the running game for the play console, with the frame, scene, time
 * scale and game state on the header line. After it come one line per object of each known type
 * found among loaded objects, then the configured and applied settings, playing audio, visible
 * texts and images, pointer arrows and the main camera. Every section prints only when its objects
 * exist, so one Text call serves every scene. Numbers pass through Num, which rounds to two
 * decimals in the invariant culture, and angles through Angle, which maps into -180..180, so the
 * output reads the same across runs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Atomic.Contexts;
using Atomic.Entities;
using AtomicCommon;
using Game;
using MiniJam;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Play
{
    /// <summary>The status block: game state, each active scene entity, and the texts that are showing.</summary>
    public static class Status
    {
        public static void Print()
        {
            Console.Write(Text());
        }

        public static string Text()
        {
            var s = new StringBuilder();
            s.Append($"-- frame {Time.frameCount}, scene {SceneManager.GetActiveScene().name}, time scale {Num(Time.timeScale)}");
            AtCoGameContext game = SingletonSceneContext<AtCoGameContext>.Instance;
            // The context is absent in scenes without one; the state is appended only when both
            // the context and its state exist.
            if (game != null && game.TryGetGameState(out var state))
            {
                s.Append($", state {state.Value}");
            }

            s.AppendLine();
            foreach (SceneEntity entity in UnityEngine.Object.FindObjectsByType<SceneEntity>(FindObjectsSortMode.None)
                         .Where(e => e.gameObject.activeInHierarchy && e.transform.parent == null))
            {
                s.Append($"  {entity.name} at {Vec(entity.transform.position)}");
                if (entity.TryGetHealth(out var health))
                {
                    s.Append($" health {health.Value}");
                }

                if (entity.TryGetShield(out var shield))
                {
                    s.Append($" shield {shield.Value}");
                }

                if (entity.TryGetHealthIsGod(out var god) && god.Value)
                {
                    s.Append(" god");
                }

                // Shown only when the multiplier is not exactly 1.
                if (entity.TryGetMoveSpeedMultiplier(out var multiplier) && multiplier.Value != 1f)
                {
                    s.Append($" speed x{Num(multiplier.Value)}");
                }

                if (entity.TryGetEffects(out var effects) && effects.Count > 0)
                {
                    s.Append($" effects {string.Join(", ", effects.Select(e => e.Name))}");
                }

                s.AppendLine();
            }

            // Assumes each AI character has a parent, a SceneEntity with health and shield, and a
            // blackboard; a root-level character makes parent.name throw.
            foreach (Game.GameBaseAiCharacter ai in Live<Game.GameBaseAiCharacter>())
            {
                var e = ai.GetComponent<SceneEntity>();
                Game.GameAiBlackboardCharacter bb = Game.GameAiBlackboardUseCase.Bb(e);
                s.AppendLine($"  {ai.transform.parent.name}/{ai.name} at {Vec(ai.transform.position)} health {e.GetHealth().Value}"
                             + $" shield {e.GetShield().Value} ai {bb.currentState.Value} view {Angle(bb.fieldOfView.transform.rotation.eulerAngles.y)}");
            }

            Prototypes(s);
            Weapons(s);
            // The second test uses Unity's object truth check, so a destroyed container is skipped
            // even though the reference is not null. A null Settings skips the block as well.
            if (global::Prototypes.GameServices.ServiceContainer.Instance is global::Prototypes.GameServices.ServiceContainer services && services
                && services.Get<Runtime.Services.IGameConfigurationService>().Settings is { } c)
            {
                YusamCommon.YuCoGameAudioSource mixer = UnityEngine.Object.FindFirstObjectByType<YusamCommon.YuCoGameAudioSource>();
                s.AppendLine($"  settings master {Num(c.MasterVolume)} music {Num(c.MusicVolume)} sfx {Num(c.SFXVolume)}, {c.ScreenResolution}, "
                             + $"{c.VSyncMode}, frame rate {c.TargetFrameRate}, quality {c.GraphicsQualityLevelIndex}, fps counter {c.FPSCounterMode}");
                // Prints 0 when no game audio source exists in the scene.
                s.AppendLine($"  applied: mixer master {Num(mixer ? mixer.GetExposed(YusamCommon.YuCoGameAudioSource.MasterVolume) : 0f)} dB, "
                             + $"target frame rate {Application.targetFrameRate}, vSyncCount {QualitySettings.vSyncCount}, quality {QualitySettings.GetQualityLevel()}, "
                             + $"screen {Screen.width}x{Screen.height}");
            }

            // Lists only playing sources, each of which must have a clip. Volume is added only
            // when below 1.
            string playing = string.Join(", ", UnityEngine.Object.FindObjectsByType<AudioSource>(FindObjectsSortMode.None)
                .Where(a => a.isPlaying).Select(a => $"{a.name} [{a.clip.name}]" + (a.volume < 1f ? $" vol {Num(a.volume)}" : "")));
            if (playing.Length > 0)
            {
                s.AppendLine("  playing: " + playing);
            }

            foreach (TMP_Text text in UnityEngine.Object.FindObjectsByType<TMP_Text>(FindObjectsSortMode.None)
                         .Where(t => t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text)))
            {
                s.AppendLine($"  [{text.name}] {text.text}");
            }

            // Prints the fill amount of every active Image, whatever its image type.
            foreach (Image image in UnityEngine.Object.FindObjectsByType<Image>(FindObjectsSortMode.None)
                         .Where(i => i.gameObject.activeInHierarchy))
            {
                s.AppendLine($"  [{image.name}] fill {Num(image.fillAmount)}");
            }

            // Finds arrows under every live canvas, inactive children included, and reports each
            // one's own active flag as shown or hidden.
            foreach (AtCoPointerIconDispatcher arrow in Live<Canvas>().SelectMany(c => c.GetComponentsInChildren<AtCoPointerIconDispatcher>(true)))
            {
                Vector3 p = arrow.transform.position;
                s.AppendLine($"  arrow {(arrow.gameObject.activeSelf ? "shown" : "hidden")} at ({Num(p.x)}, {Num(p.y)}) angle {Angle(arrow.transform.rotation.eulerAngles.z)}");
            }

            if (Camera.main != null)
            {
                s.AppendLine($"  camera at {Vec(Camera.main.transform.position)}");
            }

            return s.ToString();
        }

        /// <summary>Lines for the prototype scenes' objects: facing, camera, turret aim and impacts.</summary>
        static void Prototypes(StringBuilder s)
        {
            foreach (MiniJamPlayerBehaviour p in Live<MiniJamPlayerBehaviour>())
            {
                Transform eye = p.GetComponentInChildren<Camera>().transform;
                s.AppendLine($"  {p.name} at {Vec(p.transform.position)} yaw {Angle(p.transform.rotation.eulerAngles.y)} pitch {Angle(eye.localEulerAngles.x)}");
            }

            foreach (AtCoRigidBodyLocomotion b in Live<AtCoRigidBodyLocomotion>())
            {
                s.AppendLine($"  {b.name} at {Vec(b.transform.position)} yaw {Angle(b.transform.rotation.eulerAngles.y)} speed {Num(b.moveSpeed.Value)}");
                // Runs once per locomotion body and needs a main camera; Camera.main being null
                // throws here.
                s.AppendLine($"  {Camera.main.name} at {Vec(Camera.main.transform.position)}");
            }

            foreach (AtCoDebugFramerate f in Live<AtCoDebugFramerate>())
            {
                s.AppendLine($"  fps {f.avgFps.Value} (min {f.avgFpsMin.Value}, max {f.avgFpsMax.Value}), physics {f.physicsFps.Value} at rate {f.physicsRate.Value}");
            }

            foreach (AtCoTransformVehicleInputControllerSceneInstaller v in Live<AtCoTransformVehicleInputControllerSceneInstaller>())
            {
                s.AppendLine($"  {v.name} yaw {Angle(v.transform.rotation.eulerAngles.y)}");
            }

            foreach (AtCoRotator r in Live<AtCoRotator>())
            {
                s.AppendLine($"  {r.name} spins, yaw {Angle(r.transform.localEulerAngles.y)}");
            }

            foreach (AtCoTurret t in Live<AtCoTurret>())
            {
                // Enumerating a Transform yields only its direct children, so only an immediate
                // child named "Head" counts; otherwise the turret's own rotation is used.
                Transform head = t.transform.Cast<Transform>().FirstOrDefault(c => c.name == "Head") ?? t.transform;
                s.AppendLine($"  {t.name} aims yaw {Angle(head.rotation.eulerAngles.y)} pitch {Angle(head.rotation.eulerAngles.x)}");
            }

            foreach (AtCoCameraContextInstaller c in Live<AtCoCameraContextInstaller>().Where(c => c.GetCameraInputFollowPoint().Value))
            {
                // The follow point's distance along the camera's forward axis. A target 5 units
                // ahead and 2 units to the side gives 5.
                float distance = Vector3.Dot(c.GetCameraFollowPosition().Value - c.transform.position, c.transform.forward);
                s.AppendLine($"  camera at {Vec(c.transform.position)} distance {Num(distance)}");
            }

            // The count of live life timers, printed as impacts.
            if (Live<AtCoLifeTimer>().Length > 0)
            {
                s.AppendLine($"  impacts {Live<AtCoLifeTimer>().Length}");
            }
        }

        /// <summary>Lines for the Level's weapons: bullets in flight, bombs counting down, and hit effects left.</summary>
        static void Weapons(StringBuilder s)
        {
            foreach (SceneEntity e in Live<SceneEntity>().Where(e => e.HasBulletTag() || e.HasGameBombEntityTag()))
            {
                s.AppendLine($"  {e.name} at {Vec(e.transform.position)}");
            }

            if (Live<ParticleSystem>().Length > 0)
            {
                s.AppendLine($"  effects {Live<ParticleSystem>().Length}");
            }
        }

        static T[] Live<T>() where T : Component => UnityEngine.Object.FindObjectsByType<T>(FindObjectsSortMode.None);

        /// <summary>
        /// Wraps any angle into [-180, 180). For example, 350 gives (350 + 540) % 360 - 180 = -10,
        /// and -90 stays -90.
        /// </summary>
        static string Angle(float degrees) => Num((degrees % 360f + 540f) % 360f - 180f);

        static string Vec(Vector3 v) => $"({Num(v.x)}, {Num(v.y)}, {Num(v.z)})";

        /// <summary>
        /// Adding 0f turns a negative zero into positive zero, so -0.001 rounds to -0 and prints
        /// "0" rather than "-0". Math.Round uses midpoint-to-even rounding.
        /// </summary>
        static string Num(float f) => ((float)Math.Round(f, 2) + 0f).ToString("0.##", CultureInfo.InvariantCulture);
    }
}
