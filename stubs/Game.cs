// Stand-in for the game's classes: empty bodies.
using UnityEngine;

public class StartOfRound {
    public void Start() { }
}

public class RoundManager {
    public void GenerateNewLevelClientRpc(int randomSeed) { }
}

public class Item : Object { }

public class GrabbableObject : MonoBehaviour {
    public Item itemProperties;

    /// <summary>
    /// Empty here; the game's version runs per-frame item logic.
    /// </summary>
    public virtual void Update() { }
}

public class NoisemakerProp : GrabbableObject {
    public AudioClip[] noiseSFX = new AudioClip[1], noiseSFXFar = new AudioClip[1];
}
