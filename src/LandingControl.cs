using UnityEngine;

namespace Game {
    public class LandingControl : MonoBehaviour {

        public enum LandingType {
            WATER,
            PAD
        }

        /// <summary>
        /// Only PAD landings are ice; a WATER landing makes a hop onto it end in drowning.
        /// </summary>
        public LandingType landingType;    // current controls if it's ice or water
        public PadControl pad;             // reference to pad at this landing
        public LandingControl leftLanding; // reference to pad left of current pad
        public LandingControl rightLanding; // referenced to pad right of current pad

        public void enablePad() {
            landingType = LandingType.PAD;
            pad.gameObject.SetActive(true);
        }

        /// <summary>
        /// Returns null if this side was never linked, and also for NONE.
        /// </summary>
        public LandingControl getNextLanding(Direction dir) {
            switch (dir) {
                case Direction.LEFT:
                    return leftLanding;

                case Direction.RIGHT:
                    return rightLanding;
            }

            return null;
        }

        /// <summary>
        /// Expects pad to be assigned; water landings keep their pad object, which is only hidden.
        /// </summary>
        public void land() {
            pad.showImpact();
        }

        public bool isPad {
            get {
                return landingType == LandingType.PAD;
            }
        }
    }
}
