/// Provides callback services for tap events (i.e. tap left, tap right) and return that direction
/// to subscribing objects (e.g. Hopper)
/// Delegate pattern used
using UnityEngine;

namespace Game {
    /// <summary>
    /// Turns a press into LEFT or RIGHT depending on which half of the screen it hits, and passes
    /// that to one subscriber.
    /// </summary>
    public class TapHandler : MonoBehaviour {

        public delegate void TapDelegate(Direction dir);

        public bool ignoreUI = false;

        private TapDelegate onTap;

        // Use this for initialization
        private void Start() {

        }

        // Update is called once per frame
        private void Update() {
            // each frame, for each touch, check tap and mouse position
            // when a tap happens, respond accordingly
            bool isPointerOverUI = false;

            if (Input.GetButtonDown("Fire1")) {
                if (!isPointerOverUI || ignoreUI) {
                    // A mouse click has no touch, so it takes the mouse position.
                    Vector3 tapPos = Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
                    // Integer division; a tap exactly on the midpoint counts as LEFT.
                    Direction dir = (tapPos.x <= Screen.width / 2) ? Direction.LEFT : Direction.RIGHT;

                    if (onTap != null) {
                        onTap(dir);
                    }
                }
            }
        }

        public void registerTapDelegate(TapDelegate d) {
            // Replaces any earlier subscriber; only one delegate is kept.
            onTap = d;
        }
    }
}
