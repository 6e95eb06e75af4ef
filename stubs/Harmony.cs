// Stand-in for HarmonyX's Harmony.CreateAndPatchAll, which Lib.Harmony lacks.
using System;

namespace HarmonyLib {
    public static class HarmonyExtensions {
        extension(Harmony) {
            public static void CreateAndPatchAll(Type type) => new Harmony(type.FullName).CreateClassProcessor(type).Patch();
        }
    }
}
