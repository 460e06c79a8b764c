// Stand-in for Unity's AudioSource: there is no sound device here, so a clip's name is logged.
namespace UnityEngine;

public class AudioSource : Component {
    public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip.name);
}
