// Stand-in for Unity's Quaternion: only the identity, as the game never rotates.
namespace UnityEngine;

public struct Quaternion {
    public static Quaternion identity => new Quaternion();
}
