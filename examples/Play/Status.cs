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

            foreach (TMP_Text text in UnityEngine.Object.FindObjectsByType<TMP_Text>(FindObjectsSortMode.None)
                         .Where(t => t.gameObject.activeInHierarchy && !string.IsNullOrEmpty(t.text)))
            {
                s.AppendLine($"  [{text.name}] {text.text}");
            }

            foreach (Image image in UnityEngine.Object.FindObjectsByType<Image>(FindObjectsSortMode.None)
                         .Where(i => i.gameObject.activeInHierarchy))
            {
                s.AppendLine($"  [{image.name}] fill {Num(image.fillAmount)}");
            }

            if (Camera.main != null)
            {
                s.AppendLine($"  camera at {Vec(Camera.main.transform.position)}");
            }

            return s.ToString();
        }

        static string Vec(Vector3 v) => $"({Num(v.x)}, {Num(v.y)}, {Num(v.z)})";

        static string Num(float f) => ((float)Math.Round(f, 2) + 0f).ToString("0.##", CultureInfo.InvariantCulture);
    }
}
