using UnityEngine;

namespace Game {
    /// <summary>
    /// Energy as a percent from 0 to 100: it starts full, drains while running, is refilled on
    /// landing, and tells the listener at each change.
    /// </summary>
    public class EnergyBar : MonoBehaviour {
        public delegate void EnergyListener(float percent);

        public EnergyListener listener;
        public float energy = 100f;
        public float drainPerSecond = 10f;
        public bool running = true;

        private void Update() {
            if (running) {
                energy = Mathf.Max(0f, energy - drainPerSecond * Time.deltaTime);
                notify();
            }
        }

        public void refill() {
            energy = 100f;
            notify();
        }

        private void notify() {
            if (listener != null) {
                listener(energy);
            }
        }
    }
}
