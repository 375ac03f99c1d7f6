// Stand-in for the Unity engine (not Unity itself): log, clock and asset folders, only the members
// that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Resources
    {
        internal static List<KeyValuePair<string, Object>> s_assets = new List<KeyValuePair<string, Object>>();

        /// <summary>
        /// Every loaded asset of the type in the folder and the folders below it.
        /// </summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            return s_assets.FindAll((a) => (a.Key == path || a.Key.StartsWith(path + "/")) && systemTypeInstance.IsInstanceOfType(a.Value))
                .ConvertAll((a) => a.Value).ToArray();
        }
    }
}
