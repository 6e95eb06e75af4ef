/*
 * Exercises the plugin against the stubs. The static constructor captures console output, builds a
 * temporary plugin folder of sound files and runs the private Awake once through reflection. Each
 * fact then fires the stubbed game hooks and checks the log or the static clips the plugin sets.
 * All facts share that one setup, the captured log and the static Plugin.RegularClip and FarClip.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using RandomHorn;
using Xunit;

public class PluginTests {
    /// <summary>
    /// Collects every Console write, including the stub log sources, so facts can search the text.
    /// </summary>
    static readonly StringWriter Log = new StringWriter();

    static PluginTests() {
        Console.SetOut(Log);
        Paths.PluginPath = Directory.CreateTempSubdirectory().FullName;
        string sounds = Directory.CreateDirectory(Path.Combine(Paths.PluginPath, "ELMEMEX-RandomHorn", "sounds")).FullName;
        // c has no c_far partner, and the seed fact expects only the a and b pairs ever to be
        // chosen.
        foreach (string name in new[] { "c", "b_far", "a", "b", "a_far" }) File.Copy("horn.mp3", Path.Combine(sounds, name + ".mp3"));
        typeof(Plugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Plugin(), null);
    }

    [Fact]
    public void AwakeLogsThatItLoaded() {
        Assert.Contains("Random Horn Plugin loaded", Log.ToString());
    }

    [Fact]
    public void EachLevelPicksAWholePairBySeed() {
        // Asked twice, the same twenty seeds must give the same list, and Distinct must leave just
        // two entries, so a near clip is never paired with another name's far clip.
        Func<string[]> pick = () => Enumerable.Range(1, 20).Select(seed => {
            new RoundManager().GenerateNewLevelClientRpc(seed);
            return Plugin.RegularClip.name + " " + Plugin.FarClip.name;
        }).ToArray();
        string[] picked = pick();
        Assert.Equal(picked, pick());
        Assert.Equal(new[] { "a.mp3 a_far.mp3", "b.mp3 b_far.mp3" }, picked.Distinct().Order());
    }

    [Fact]
    public void RoundStartPicksAsSeedZero() {
        new RoundManager().GenerateNewLevelClientRpc(0);
        string near = Plugin.RegularClip.name;
        // Cleared so the assertion proves that Start picked again.
        Plugin.RegularClip = null;
        new StartOfRound().Start();
        Assert.Equal(near, Plugin.RegularClip.name);
    }

    [Fact]
    public void OnlyAirhornsGetThePickedPair() {
        NoisemakerProp airhorn = new NoisemakerProp { itemProperties = new Item { name = "Airhorn" } };
        // The item name stays null here, so this prop is not an airhorn.
        NoisemakerProp other = new NoisemakerProp { itemProperties = new Item() };
        new RoundManager().GenerateNewLevelClientRpc(3);
        airhorn.Update();
        other.Update();
        Assert.Same(Plugin.RegularClip, airhorn.noiseSFX[0]);
        Assert.Same(Plugin.FarClip, airhorn.noiseSFXFar[0]);
        Assert.Null(other.noiseSFX[0]);
    }

    [Fact]
    public void BadOrTooFewFilesLeaveNoClipAndLogAnError() {
        string folder = Directory.CreateTempSubdirectory().FullName;
        File.Copy("horn.mp3", Path.Combine(folder, "x.mp3"));
        Plugin.RegularClip = null;
        Plugin.LoadRandomAudioClip(folder + "x", 1);
        Plugin.LoadRandomAudioClip(folder, 1);
        Assert.Null(Plugin.RegularClip);
        // When decoding throws InvalidDataException, the stub leaves the clip at its default
        // Failed load state with a Success result.
        File.WriteAllText(Path.Combine(folder, "w.mp3"), "not a sound");
        Plugin.LoadRandomAudioClip(folder, 1);
        Assert.Null(Plugin.RegularClip);
        Assert.Equal("x.mp3", Plugin.FarClip.name);
        Assert.Contains("Failed to load audio clip: " + folder, Log.ToString());
        // A missing file throws something other than InvalidDataException in the stub, which gives
        // a ConnectionError carrying the exception's message.
        Assert.Null(Patches.LoadAudioClip("gone.mp3"));
        Assert.Contains("Error loading sound: gone.mp3", Log.ToString());
    }
}
