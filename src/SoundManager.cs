/*
 * Holds the game's five clips and plays the one asked for as a one-shot on the AudioSource of the
 * same object. Each play method is a single call on that source, which Start looks up, so any play
 * call must come after this script has started.
 */
using UnityEngine;

namespace Game {
    /// <summary>
    /// Plays the game's clips on the AudioSource beside it.
    /// </summary>
    public class SoundManager : MonoBehaviour {
        public AudioClip hopLeftSound;
        public AudioClip hopRightSound;
        public AudioClip drownSound;
        public AudioClip birdSound;
        public AudioClip captureSound;

        private AudioSource audioSource;

        private void Start() {
            audioSource = GetComponent<AudioSource>();
        }

        public void playHopLeftSound() {
            audioSource.PlayOneShot(hopLeftSound);
        }

        public void playHopRightSound() {
            audioSource.PlayOneShot(hopRightSound);
        }

        public void playDrownSound() {
            audioSource.PlayOneShot(drownSound);
        }

        public void playBirdSound() {
            audioSource.PlayOneShot(birdSound);
        }

        public void playCaptureSound() {
            audioSource.PlayOneShot(captureSound);
        }
    }
}
