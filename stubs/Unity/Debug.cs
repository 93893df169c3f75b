// Stand-in of Unity's Debug, Gizmos, Application, Screen, QualitySettings, Cursor and IMGUI (not the engine): only what the game calls.
using System;
using System.IO;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    /// <summary>Logs go to Application.logMessageReceived and, unless the host turns it off, to the console.</summary>
    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);

        private static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            if (EngineHost.LogToConsole)
                (type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : type + ": " + text);
            // For an exception, both condition and stackTrace get the whole ToString, including
            // the stack. Unity's condition holds only the exception type and message.
            Application.RaiseLog(text, type == LogType.Exception ? message.ToString() : "", type);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0f)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f)
        {
        }
    }

    /// <summary>Editor drawing: does nothing.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    /// <summary>Player settings the game reads or writes; Quit and OpenURL are only logged.</summary>
    public static class Application
    {
        private static string _persistentDataPath;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>Folder kept between sessions; the host may set it (default: a folder under the temp dir).</summary>
        public static string persistentDataPath
        {
            get => _persistentDataPath ??= Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "GameData")).FullName;
            set => _persistentDataPath = value;
        }

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Always "1.0" here, while Unity returns the version set in the project's player settings.
        /// </summary>
        public static string version => "1.0";

        /// <summary>
        /// Always true here, while Unity returns false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying => true;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        internal static void Reset()
        {
            _persistentDataPath = null;
            targetFrameRate = -1;
        }
    }

    public enum FullScreenMode
    {
        ExclusiveFullScreen,
        FullScreenWindow,
        MaximizedWindow,
        Windowed
    }

    /// <summary>A 1920x1080 screen; SetResolution changes the size.</summary>
    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        /// <summary>
        /// Width and height change at once and mode is ignored, whereas Unity applies the switch
        /// only after the current frame ends.
        /// </summary>
        public static void SetResolution(int w, int h, FullScreenMode mode)
        {
            width = w;
            height = h;
        }

        internal static void Reset()
        {
            SetResolution(1920, 1080, FullScreenMode.FullScreenWindow);
        }
    }

    /// <summary>Unity's default quality levels.</summary>
    public static class QualitySettings
    {
        public static string[] names => new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };

        public static int vSyncCount { get; set; } = 1;

        private static int _level;

        /// <summary>Keeps the level it is given (nothing is rendered); GetQualityLevel reads it back.</summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => _level = index;

        public static int GetQualityLevel() => _level;
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    #region IMGUI (debug overlay: draws nothing)

    public static class GUI
    {
        public static GUISkin skin { get; } = new GUISkin();
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void Label(string text, GUIStyle style)
        {
        }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle label { get; } = new GUIStyle();
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public GUIStyleState focused = new GUIStyleState();

        public int fontSize { get; set; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    /// <summary>Clipboard helper: copies nothing.</summary>
    public class TextEditor
    {
        public string text { get; set; }

        public void SelectAll()
        {
        }

        public void Copy()
        {
        }
    }

    #endregion
}
