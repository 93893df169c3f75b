/*
 * Turns one typed line into simulated player input through EngineHost, then advances frames so the
 * game reacts to it. Key, mouse and pad commands press, run N frames, release and run one more
 * frame, all through Hold. Click and set commands instead find an active UI component by name and
 * drive it directly. Bad arguments raise one of the caught exception types, which is printed and
 * leaves the session running. Run returns false only for quit, and numbers always parse with the
 * invariant culture.
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Play
{
    /// <summary>The typed commands: each sets what a player would touch, then runs frames.</summary>
    public static class Commands
    {
        /// <summary>Runs one command line; false on quit.</summary>
        public static bool Run(string line)
        {
            // An empty or blank line leaves a empty, so a[0] throws IndexOutOfRangeException; the
            // catch below prints it and Run still returns true.
            string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (a[0])
                {
                    case "key":
                        // For example "key W+LeftShift 3" holds both keys for 3 frames. Names
                        // match case-insensitively, and an unknown name makes Enum.Parse throw
                        // ArgumentException. The frame count defaults to 1.
                        KeyCode[] keys = a[1].Split('+').Select(k => Enum.Parse<KeyCode>(k, true)).ToArray();
                        Hold(() => Array.ForEach(keys, k => EngineHost.Input.SetKey(k, true)),
                            () => Array.ForEach(keys, k => EngineHost.Input.SetKey(k, false)), Int(a, 2, 1));
                        break;
                    case "mouse":
                        // The button index defaults to 0 and the frame count to 1. Each lambda
                        // parses the index again, so press and release always use the same button.
                        Hold(() => EngineHost.Input.SetMouseButton(Int(a, 1, 0), true),
                            () => EngineHost.Input.SetMouseButton(Int(a, 1, 0), false), Int(a, 2, 1));
                        break;
                    case "cursor":
                        EngineHost.Input.SetMousePosition(new Vector3(Float(a[1]), Float(a[2]), 0f));
                        EngineHost.Step();
                        break;
                    case "scroll":
                        // The delta is set again before every frame because each Step sees only
                        // the value set for it. "scroll -1 3" scrolls down for 3 frames.
                        for (int i = Int(a, 2, 1); i > 0; i--)
                        {
                            EngineHost.Input.SetMouseScrollDelta(new Vector2(0f, Float(a[1])));
                            EngineHost.Step();
                        }

                        break;
                    case "pad":
                        Pad(a);
                        break;
                    case "click":
                        // Find throws ArgumentException when no active Button has this exact
                        // object name.
                        Find<Button>(a[1]).OnPointerClick(null);
                        EngineHost.Step();
                        break;
                    case "set":
                        Set(a[1], a[2]);
                        EngineHost.Step();
                        break;
                    case "wait":
                        // Runs N frames with no input change; N defaults to 1.
                        EngineHost.Run(Int(a, 1, 1));
                        break;
                    case "load":
                        SceneManager.LoadScene(a[1]);
                        EngineHost.Step();
                        break;
                    case "status":
                        // Runs no frame and changes nothing; it returns true like every other
                        // command except quit.
                        break;
                    case "quit":
                        return false;
                    default:
                        Console.WriteLine($"unknown command '{a[0]}'");
                        break;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException
                                      || e is InvalidOperationException)
            {
                Console.WriteLine($"cannot run '{line.Trim()}': {e.Message}");
            }

            return true;
        }

        /// <summary>Holds a state for n frames, then releases it and runs the frame that sees the release.</summary>
        static void Hold(Action press, Action release, int frames)
        {
            // Press comes first and release comes after the held frames; the extra Step lets the
            // game see the release. With frames = 1 this runs two frames in total.
            press();
            EngineHost.Run(frames);
            release();
            EngineHost.Step();
        }

        /// <summary>pad ACTION X [Y] [N]: a gamepad action's value (a stick with X and Y, else a float) for N frames.</summary>
        static void Pad(string[] a)
        {
            // Tries the exact name first, then the name with "Action" appended, so "pad Move" also
            // finds an action named MoveAction.
            InputAction action = EngineHost.FindAction(a[1]) ?? EngineHost.FindAction(a[1] + "Action")
                ?? throw new ArgumentException($"no input action named {a[1]}");
            // An action counts as a stick only by its name. A stick reads X and Y from a[2] and
            // a[3] and the frame count from a[4]; any other action reads one float from a[2] and
            // the count from a[3].
            bool stick = action.name.Contains("Direction");
            object value = stick ? new Vector2(Float(a[2]), Float(a[3])) : Float(a[2]);
            // The release value has the same type as the pressed value: a zero vector for a stick,
            // 0 for a float.
            object zero = stick ? Vector2.zero : 0f;
            Hold(() => EngineHost.SetAction(action, value), () => EngineHost.SetAction(action, zero),
                Int(a, stick ? 4 : 3, 1));
        }

        static void Set(string name, string value)
        {
            // The slider lookup runs first, so a name shared by a slider and a dropdown always
            // sets the slider.
            if (TryFind(name, out Slider slider))
            {
                Interactable(slider).value = Float(value);
            }
            else if (TryFind(name, out TMP_Dropdown dropdown))
            {
                // A dropdown takes the option index as an integer, so "set Quality 2" picks the
                // third option.
                Interactable(dropdown).value = int.Parse(value, CultureInfo.InvariantCulture);
            }
            else
            {
                throw new ArgumentException($"no slider or dropdown named {name}");
            }
        }

        /// <summary>The widget, if the user could move it (the game's UI locks some, e.g. the frame rate under vsync).</summary>
        static T Interactable<T>(T widget) where T : Selectable =>
            widget.interactable ? widget : throw new ArgumentException($"{widget.name} is not interactable");

        static T Find<T>(string name) where T : Component =>
            TryFind(name, out T found) ? found : throw new ArgumentException($"no active {typeof(T).Name} named {name}");

        /// <summary>
        /// Inactive objects are skipped. The search is unsorted, so when two active components
        /// share a name, which one is returned is not fixed.
        /// </summary>
        static bool TryFind<T>(string name, out T found) where T : Component
        {
            found = UnityEngine.Object.FindObjectsByType<T>(FindObjectsSortMode.None)
                .FirstOrDefault(c => c.gameObject.activeInHierarchy && c.name == name);
            return found != null;
        }

        /// <summary>
        /// Reads the optional argument at index i. A missing argument gives the fallback, and a
        /// non-numeric one throws FormatException.
        /// </summary>
        static int Int(string[] a, int i, int fallback) =>
            a.Length > i ? int.Parse(a[i], CultureInfo.InvariantCulture) : fallback;

        static float Float(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    }
}
