// Stand-in for Unity's host services: Time, WaitForSeconds, Input, Screen, Application, PlayerPrefs
// and Debug. The host (example/) sets the input axes and ends its loop when Application.Quit is called.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            get { return Engine.Step * timeScale; }
        }

        public static float unscaledDeltaTime
        {
            get { return Engine.Step; }
        }
    }

    // Waits for scaled time, so a time scale of 0 holds the coroutine.
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        // Set by the host: the axis keeps this value until it is set again.
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1920; }
        }
    }

    public static class Application
    {
        public static bool quitRequested { get; private set; }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    // Keeps its ints in a small file in the working folder, so they survive a restart.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        public static int GetInt(string key, int defaultValue)
        {
            Load();
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Load();
            if (values.TryGetValue(key, out int old) && old == value)
            {
                return;
            }
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(FileName, lines);
        }

        static void Load()
        {
            if (values != null)
            {
                return;
            }
            values = new Dictionary<string, int>();
            if (File.Exists(FileName))
            {
                foreach (string line in File.ReadAllLines(FileName))
                {
                    int cut = line.LastIndexOf('=');
                    if (cut > 0 && int.TryParse(line.Substring(cut + 1), out int value))
                    {
                        values[line.Substring(0, cut)] = value;
                    }
                }
            }
        }
    }

    // The screen is standard output, so the log goes to standard error.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }
}
