// Stand-in of Unity's SceneManagement (not the engine): scenes are built by code the host registers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    /// <summary>A loaded scene (each load gets a new handle).</summary>
    public struct Scene : IEquatable<Scene>
    {
        internal static readonly Scene DontDestroy = new Scene { _handle = -1, name = "DontDestroyOnLoad", buildIndex = -1 };
        internal int _handle;

        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool Equals(Scene o) => _handle == o._handle;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => _handle;
        public static bool operator ==(Scene a, Scene b) => a._handle == b._handle;
        public static bool operator !=(Scene a, Scene b) => a._handle != b._handle;
    }

    /// <summary>Single-scene loading: LoadScene destroys the current scene's objects (not DontDestroyOnLoad ones)
    /// and runs the build the host registered (build index = registration order). It happens at the end of the
    /// frame, as in Unity (called between frames: at the start of the next one).</summary>
    public static class SceneManager
    {
        private static readonly List<(string name, Action build)> _scenes = new List<(string, Action)>();
        private static int _lastHandle;
        private static int? _pending;
        internal static Scene _active = New("", -1);

        public static event Action<Scene> sceneUnloaded;
        public static Scene GetActiveScene() => _active;

        public static void LoadScene(string sceneName)
        {
            int i = _scenes.FindIndex(s => s.name == sceneName);
            if (i < 0)
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            else
                LoadScene(i);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            _pending = sceneBuildIndex;
        }

        internal static void Register(string name, Action build)
        {
            _scenes.Add((name, build));
        }

        internal static void LoadPending()
        {
            if (_pending is not int i)
                return;
            _pending = null;
            Scene old = _active;
            foreach (GameObject go in Engine._objects.ToArray())
                if (!go._destroyed && go.transform._parent is null && go._scene == old)
                    Engine.DestroyNow(go);
            sceneUnloaded?.Invoke(old);
            _active = New(_scenes[i].name, i);
            Engine.Build(_scenes[i].build);
        }

        private static Scene New(string name, int index)
        {
            return new Scene { _handle = ++_lastHandle, name = name, buildIndex = index };
        }

        internal static void Reset()
        {
            _scenes.Clear();
            _pending = null;
            sceneUnloaded = null;
            _active = New("", -1);
        }
    }
}
