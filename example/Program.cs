// The host's part: starts the plugin as the loader does, a round, and a level for each seed.
using System;
using System.Reflection;
using RandomHorn;

typeof(Plugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Plugin(), null);
NoisemakerProp airhorn = new NoisemakerProp { itemProperties = new Item { name = "Airhorn" } };
new StartOfRound().Start();
Show();
foreach (string seed in args) {
    new RoundManager().GenerateNewLevelClientRpc(int.Parse(seed));
    Show();
}

void Show() {
    airhorn.Update();
    Console.WriteLine("Airhorn: " + airhorn.noiseSFX[0]?.name + ", " + airhorn.noiseSFXFar[0]?.name);
}
