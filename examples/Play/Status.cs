using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Atomic.Contexts;
using Atomic.Entities;
using AtomicCommon;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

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

                s.AppendLine();
            }

            if (Prototypes.GameServices.ServiceContainer.Instance is Prototypes.GameServices.ServiceContainer services && services
                && services.Get<Runtime.Services.IGameConfigurationService>().Settings is { } c)
            {
                YusamCommon.YuCoGameAudioSource mixer = UnityEngine.Object.FindFirstObjectByType<YusamCommon.YuCoGameAudioSource>();
                s.AppendLine($"  settings master {Num(c.MasterVolume)} music {Num(c.MusicVolume)} sfx {Num(c.SFXVolume)}, {c.ScreenResolution}, "
                             + $"{c.VSyncMode}, frame rate {c.TargetFrameRate}, quality {c.GraphicsQualityLevelIndex}, fps counter {c.FPSCounterMode}");
                s.AppendLine($"  applied: mixer master {Num(mixer ? mixer.GetExposed(YusamCommon.YuCoGameAudioSource.MasterVolume) : 0f)} dB, "
                             + $"target frame rate {Application.targetFrameRate}, vSyncCount {QualitySettings.vSyncCount}, screen {Screen.width}x{Screen.height}");
            }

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

            return s.ToString();
        }

        static string Vec(Vector3 v) => $"({Num(v.x)}, {Num(v.y)}, {Num(v.z)})";

        static string Num(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
