// Host-facing API of the Unity stand-in (not Unity's): what the start program and the tests use to play the
// engine's part. Kept minimal:
//   EngineHost.Step() / Run(n)        one frame / n frames (fixed step + physics and triggers, Update, coroutines,
//                                     animators, LateUpdate, end-of-frame destroys, pending scene load); 0.02 s each.
//   EngineHost.Build(action)          create objects as a scene load does: Awake/OnEnable run after `action`,
//                                     by [DefaultExecutionOrder] then creation order (so fields can be set first).
//   EngineHost.NewPrefab(name[, parent])  a prefab asset: never woken, updated or found; Instantiate clones it.
//   EngineHost.Reset()                destroy everything at once; reset Time, Input, scenes, settings, random seed.
//   EngineHost.Input.SetKey / SetMouseButton / SetMousePosition / SetMouseScrollDelta   legacy input states
//                                     (a change shows as GetKeyDown/Up in the next frame).
//   EngineHost.SetAction(action, value)   new Input System action value: float, Vector2 or bool (pressed).
//   EngineHost.FindAction(name)       the newest Input System action of that name, or null.
//   EngineHost.SceneManager.RegisterScene(name, build)   SceneManager.LoadScene(name or index) runs `build`
//                                     (at the end of the frame, or at the start of the next Step between frames).
//   EngineHost.LogToConsole           Debug.Log* also print to the console (default true).
//   Application.persistentDataPath    settable.
//   AnimatorClips                     placeholder controller for Animator: trigger name -> clip and state behaviours,
//                                     on layer 0 or a given layer (Default(trigger): the state entered on the first update).
//   Button.OnPointerClick(null), Slider.value, TMP_Dropdown.value   how the host clicks and sets UI widgets.
using System;
using System.Collections.Generic;
using UnityEngine.InputSystem;

namespace UnityEngine
{
    /// <summary>Drives the stand-in engine: frames, scene building, input states, reset.</summary>
    public static class EngineHost
    {
        public static bool LogToConsole { get; set; } = true;

        public static void Step()
        {
            Engine.Step();
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
                Engine.Step();
        }

        public static void Build(Action build)
        {
            Engine.Build(build);
        }

        public static GameObject NewPrefab(string name, Transform parent = null)
        {
            var go = new GameObject(name) { _asset = true };
            go.transform.SetParent(parent, false);
            return go;
        }

        public static void Reset()
        {
            Engine.Reset();
            InputAction._all.Clear();
            SceneManagement.SceneManager.Reset();
            Time.Reset();
            UnityEngine.Input.Reset();
            Physics.Reset();
            Application.Reset();
            Screen.Reset();
            QualitySettings.vSyncCount = 1;
            QualitySettings.SetQualityLevel(0);
            Random.InitState(0);
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }

        public static void SetAction(InputAction action, object value)
        {
            action.Set(value);
        }

        public static InputAction FindAction(string name)
        {
            return InputAction._all.FindLast(a => a.name == name);
        }

        /// <summary>Legacy input states.</summary>
        public static class Input
        {
            public static void SetKey(KeyCode key, bool held) => UnityEngine.Input.SetKey(key, held);
            public static void SetMouseButton(int button, bool held) => UnityEngine.Input.SetKey(KeyCode.Mouse0 + button, held);
            public static void SetMousePosition(Vector3 position) => UnityEngine.Input.mousePosition = position;
            public static void SetMouseScrollDelta(Vector2 delta) => UnityEngine.Input.mouseScrollDelta = delta;
        }

        public static class SceneManager
        {
            /// <summary>Build index = registration order.</summary>
            public static void RegisterScene(string name, Action build) => SceneManagement.SceneManager.Register(name, build);
        }
    }
}

namespace UnityEngine
{
    /// <summary>Host-side placeholder animator controller: each trigger name starts a state that plays a clip (its
    /// events only) and holds state machine behaviours. Set it as Animator.runtimeAnimatorController.</summary>
    public class AnimatorClips : RuntimeAnimatorController
    {
        internal readonly Dictionary<int, State> _states = new Dictionary<int, State>();
        internal int _default;

        public AnimatorClips Add(string trigger, AnimationClip clip, params StateMachineBehaviour[] behaviours) =>
            Add(0, trigger, clip, behaviours);

        /// <summary>A trigger's state on a layer: each layer plays one state at a time, beside the other layers'.</summary>
        public AnimatorClips Add(int layer, string trigger, AnimationClip clip, params StateMachineBehaviour[] behaviours)
        {
            _states[Animator.StringToHash(trigger)] = new State { Layer = layer, Clip = clip, Behaviours = behaviours };
            return this;
        }

        /// <summary>Makes a trigger's state the default one: the animator enters it on its first update.</summary>
        public AnimatorClips Default(string trigger)
        {
            _default = Animator.StringToHash(trigger);
            return this;
        }

        internal class State
        {
            internal int Layer;
            internal AnimationClip Clip;
            internal StateMachineBehaviour[] Behaviours;
        }
    }
}
