// Stand-in for the BepInEx 5 loader: the members that RandomHorn calls.
using System;
using System.Reflection;

namespace BepInEx {
    public class BepInPlugin(string guid, string name, string version) : Attribute {
        public string Name = name;
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour {
        protected Logging.ManualLogSource Logger => field ??= Logging.Logger.CreateLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
    }

    public static class Paths {
        /// <summary>
        /// Fixed and writable here; real BepInEx sets it at startup, under the game's folder.
        /// </summary>
        public static string PluginPath = "BepInEx/plugins";
    }
}

namespace BepInEx.Logging {
    public class ManualLogSource(string sourceName) {
        public void LogInfo(object data) => Console.WriteLine($"[Info: {sourceName}] {data}");

        public void LogError(object data) => Console.WriteLine($"[Error: {sourceName}] {data}");
    }

    public static class Logger {
        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
    }
}
