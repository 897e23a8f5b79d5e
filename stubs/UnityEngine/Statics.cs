// Stand-in for the Unity engine (UnityEngine): time, input, screen and application settings, with
// the setters that let the host hand on a player's touches and axes. Not the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static List<Touch> touches = new List<Touch>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>
        /// An axis never set gives 0 here; Unity throws an ArgumentException for an axis its input
        /// settings do not define.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }

        // The host's part: the finger on the screen (none with null) and the axes.
        public static void SetTouch(Touch? touch)
        {
            touches.Clear();
            if (touch != null)
                touches.Add(touch.Value);
        }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width = 1136, height = 639, sleepTimeout = -2;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The new size applies at once here; Unity switches resolution only after the current
            // frame ends.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class RenderSettings
    {
        public static float fogEndDistance = 300f;
    }

    public class AsyncOperation
    {
        internal string level;
        internal int frames;
        public float progress;
    }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in");

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation load = new AsyncOperation { level = name };
            Engine.loads.Add(load);
            return load;
        }

        public static void Quit() { Engine.quit = true; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
