/*
 * Harmony postfixes pick a random near/far horn sound pair from the plugin's sounds folder, at
 * round start with seed 0 and on each new level with the level seed. LoadAudioClip reads each mp3
 * synchronously and returns null on failure. Each Update of an item named Airhorn copies the
 * loaded pair into slot 0 of its sound arrays.
 */
using BepInEx.Logging;
using HarmonyLib;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace RandomHorn {
    internal static class Patches {
        private static ManualLogSource Logger = BepInEx.Logging.Logger.CreateLogSource(PluginInfo.PLUGIN_NAME);

        [HarmonyPatch(typeof(StartOfRound), "Start")]
        [HarmonyPostfix]
        static void StartPatch() {
            string folderPath = Path.Combine(BepInEx.Paths.PluginPath, "ELMEMEX-RandomHorn", "sounds");
            Plugin.LoadRandomAudioClip(folderPath, 0);
        }

        [HarmonyPatch(typeof(RoundManager), "GenerateNewLevelClientRpc")]
        [HarmonyPostfix]
        static void GenerateNewLevelClientRpcPatch(int randomSeed) {
            string folderPath = Path.Combine(BepInEx.Paths.PluginPath, "ELMEMEX-RandomHorn", "sounds");
            // Seeding with the level seed lets clients that have the same sound files select the
            // same pair.
            Plugin.LoadRandomAudioClip(folderPath, randomSeed);
        }

        public static AudioClip LoadAudioClip(string filepath) {
            UnityWebRequest request = UnityWebRequestMultimedia.GetAudioClip(filepath, AudioType.MPEG);
            UnityWebRequestAsyncOperation operation = request.SendWebRequest();

            // Spins until the request finishes, so the load blocks the calling thread and the clip
            // is ready on return.
            while (!operation.isDone) { }

            if (request.result != UnityWebRequest.Result.Success) {
                Logger.LogError("Error loading sound: " + filepath + " - " + request.error);
                return null;
            }

            AudioClip clip = DownloadHandlerAudioClip.GetContent(request);

            // A request can succeed yet yield a clip whose data is not loaded.
            if (clip == null || clip.loadState != AudioDataLoadState.Loaded) {
                Logger.LogError("Failed to load audio clip: " + filepath);
                return null;
            }

            clip.name = Path.GetFileName(filepath);
            return clip;
        }

        [HarmonyPatch(typeof(GrabbableObject), "Update")]
        [HarmonyPostfix]
        static void AudioPatch(GrabbableObject __instance) {
            if (__instance.itemProperties.name == "Airhorn") {
                NoisemakerProp prop = __instance.GetComponent<NoisemakerProp>();
                // If either clip failed to load, the horn keeps its existing sounds.
                if (prop != null && Plugin.RegularClip != null && Plugin.FarClip != null) {
                    prop.noiseSFX[0] = Plugin.RegularClip;
                    prop.noiseSFXFar[0] = Plugin.FarClip;
                }
            }
        }
    }
}
