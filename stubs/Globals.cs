// Stand-in for UnityEngine's static services (Time, PlayerPrefs, Application, Debug, RenderSettings,
// QualitySettings, Screen, GUI) and WaitForSeconds: not Unity's code, only the members that the game's
// scripts call, kept in memory and written to standard output.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static string identifier => AppDomain.CurrentDomain.FriendlyName;

        public static void LoadLevel(string name)
        {
            Debug.Log("LoadLevel " + name);
            loadedLevelName = name;
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    /// <summary>Nothing is rendered, so there is one quality level, the first.</summary>
    public static class QualitySettings
    {
        public static int GetQualityLevel() => 0;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    /// <summary>Nothing is drawn, so a rectangle keeps no position.</summary>
    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    /// <summary>There is no pointer: the host sets the selection as a click would, and the grid returns it.</summary>
    public static class GUI
    {
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) => selected;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
