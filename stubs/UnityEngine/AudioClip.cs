// Stand-in for Unity's AudioClip: a blank placeholder for the sound.
namespace UnityEngine;

public class AudioClip : Object {
}
