using BepInEx;
using HarmonyLib;
using System;
using System.IO;
using UnityEngine;

namespace RandomHorn {
    [BepInPlugin(PluginInfo.PLUGIN_GUID, PluginInfo.PLUGIN_NAME, PluginInfo.PLUGIN_VERSION)]
    public class Plugin : BaseUnityPlugin {
        public static AudioClip RegularClip, FarClip;
        public static System.Random Rand;

        void Awake() {            
            Rand = new System.Random(0); 
            Harmony.CreateAndPatchAll(typeof(Patches));
            Logger.LogInfo("Random Horn Plugin loaded");
        }

        public static void LoadRandomAudioClip(string path, int seed) {
            // Reseeding with the level seed makes every client holding the same files pick the
            // same pair for that level.
            Rand = new System.Random(seed);
            if (!Directory.Exists(path)) return;
            string[] files = Directory.GetFiles(path, "*.mp3");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            if (files.Length < 2) return;
            // Files pair up in name order: an even index is the near clip and the next is
            // the far clip. With 5 files, Next(2) gives 0 or 1, so index is 0 or 2; the odd last
            // file is never chosen.
            int index = Rand.Next(files.Length / 2) * 2;
            RegularClip = Patches.LoadAudioClip(files[index]);
            FarClip = Patches.LoadAudioClip(files[index + 1]);
        }
    }
}
