// A stand-in for the Unity engine, not the engine: only the members that the scripts call.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        // Calls the named method, private ones too, as the engine sends its messages.
        public void SendMessage(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method.Invoke(this, value == null ? null : new object[] { value });
        }
    }

    public static class Time
    {
        // Set by whoever plays the frames.
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Keeps its keys in PlayerPrefs.txt in the working folder, one key=value a line.
    /// </summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            int eq = line.IndexOf('=');
                            prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
                        }
                    }
                }
                return prefs;
            }
        }
        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }
        public static string GetString(string key)
        {
            return Prefs[key];
        }
        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }
        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
        static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Prefs)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(path, lines);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
