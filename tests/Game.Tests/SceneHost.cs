using System.Collections.Generic;
using System.IO;
using System.Linq;
using Play;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Game.Tests
{
    /// <summary>Starts a scene as the start program does and plays the user's part: clicks, sliders, keys.</summary>
    internal static class SceneHost
    {
        /// <summary>What the game logged since the scene was loaded.</summary>
        public static readonly List<string> Logs = new List<string>();

        static SceneHost()
        {
            Application.logMessageReceived += (message, _, _) => Logs.Add(message);
        }

        /// <summary>Loads the scene with a fresh data folder, or the given one (a next start); returns the folder.</summary>
        public static string Load(string scene, string data = null)
        {
            EngineHost.Reset();
            EngineHost.LogToConsole = false;
            Logs.Clear();
            Application.persistentDataPath = data ?? Directory.CreateTempSubdirectory().FullName;
            Scenes.Register();
            SceneManager.LoadScene(scene);
            EngineHost.Step();
            return Application.persistentDataPath;
        }

        public static T Find<T>(string name) where T : Component =>
            Object.FindObjectsByType<T>(FindObjectsSortMode.None).FirstOrDefault(c => c.name == name);

        public static bool Shown(string name) => Object.FindObjectsByType<Transform>(FindObjectsSortMode.None).Any(t => t.name == name);

        public static string Text(string name) => Find<TMP_Text>(name)?.text;

        /// <summary>The source playing the clip of that name, or null.</summary>
        public static AudioSource Playing(string clip) =>
            Object.FindObjectsByType<AudioSource>(FindObjectsSortMode.None).FirstOrDefault(a => a.isPlaying && a.clip.name == clip);

        public static void Click(string name)
        {
            Find<Button>(name).OnPointerClick(null);
            EngineHost.Step();
        }

        public static void Set(string name, float value)
        {
            if (Find<Slider>(name) is { } slider)
            {
                slider.value = value;
            }
            else
            {
                Find<TMP_Dropdown>(name).value = (int)value;
            }

            EngineHost.Step();
        }

        /// <summary>Holds a key for n frames, then runs the frame that sees the release.</summary>
        public static void Hold(KeyCode key, int frames)
        {
            EngineHost.Input.SetKey(key, true);
            EngineHost.Run(frames);
            EngineHost.Input.SetKey(key, false);
            EngineHost.Step();
        }

        public static void Key(KeyCode key)
        {
            EngineHost.Input.SetKey(key, true);
            EngineHost.Step();
            EngineHost.Input.SetKey(key, false);
            EngineHost.Step();
        }
    }
}
