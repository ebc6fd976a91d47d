// Stand-in for the Unity engine: static services (Time, Input, Debug, Application, Screen, Cursor, GUI) and their enums.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime => Engine.FrameStep * Engine.timeScale;
        public static float unscaledDeltaTime => Engine.FrameStep;
        public static float realtimeSinceStartup => (float)Engine.realtime;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
        public static Vector3 mousePosition => Engine.mousePosition;
        /// <summary>
        /// Only button 0 can report a press here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Output?.Invoke(Text(message));
        public static void LogWarning(object message) => Engine.Output?.Invoke("Warning: " + Text(message));
        public static void LogError(object message) => Engine.Output?.Invoke("Error: " + Text(message));
        static string Text(object message) => message?.ToString() ?? "Null";
    }

    public static class StackTraceUtility
    {
        public static string ExtractStackTrace() => new System.Diagnostics.StackTrace(1, true).ToString();
    }

    public static class Application
    {
        internal static string dataPath;
        public static string persistentDataPath
        {
            get
            {
                var path = dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameHost");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// A fixed value, whereas Unity returns the bundle identifier set for the build.
        /// </summary>
        public static string identifier => "com.example.game";
        public static void Quit() => Engine.QuitRequested = true;
        public static void OpenURL(string url) => Engine.Output?.Invoke("OpenURL: " + url);
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static Rect safeArea => new Rect(0f, 0f, width, height);
        /// <summary>
        /// A fixed list, unlike Unity, which returns the modes the monitor supports.
        /// </summary>
        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
            new Resolution { width = 2560, height = 1440 },
        };
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Takes effect at once here; Unity applies a resolution change when the current frame
            // ends.
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
        internal static void Reset()
        {
            SetResolution(1920, 1080, true);
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class GUI
    {
        /// <summary>
        /// Records only the text and ignores the rectangle and style, unlike Unity, which draws the
        /// label.
        /// </summary>
        public static void Label(Rect position, string text) => Engine.guiLabels.Add(text);
        public static void Label(Rect position, string text, GUIStyle style) => Engine.guiLabels.Add(text);
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2,
    }
}
