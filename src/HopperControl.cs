/*
 * Moves the player between landings one hop at a time. A tap during play calls hop, which works
 * only while standing: it follows the current landing's left or right link, reparents the hopper
 * to that landing, and starts a HOP, or a HOP_DROWN when the target is not a pad. Update runs
 * animateHop each frame in play or tutorial. Once both curves pass 0.99, the hopper either lands
 * (sound, pad impact, score) or drowns (ripple, then game over after a delay). Any trigger contact
 * sets CAPTURED and reports death.
 */
using UnityEngine;

namespace Game {
    public class HopperControl : MonoBehaviour {
        public enum HopState {
            STAND,      // standing still
            HOP,        // in-between hops
            HOP_DROWN,  // in-between hops, but last hop goes to water (and drowns)
            DROWN,      // drowning when last hop went into water
            CAPTURED    // traversing from one GameObject to another in a Capture event
        }

        public GameControl game;
        public Sprite hopperLeft;
        public Sprite hopperRight;
        /// <summary>
        /// Evaluated at the seconds elapsed since hopTime, each gives the fraction of the way from
        /// hopPosition to lastPosition on its own axis.
        /// </summary>
        public AnimationCurve hopCurveX;
        public AnimationCurve hopCurveY;
        public float hopDuration;
        public RowMaker rowMaker;
        public LandingControl startLanding;
        public RowControl startRow;
        public GameObject ripple;
        public GameObject shadow;

        public int timedModeDuration;

        public HopState hopState = HopState.STAND;

        public SoundManager soundManager;

        private RowControl curRow;
        private LandingControl curLanding;
        private Direction curDirection = Direction.RIGHT;

        private float hopTime;  // start time of the current hop (by Time.time)
        private Vector3 hopPosition;    // start location of the current hop (ignoring curve curvature)
        private Vector3 lastPosition;   // on next landing or submersion
        private SpriteRenderer spriteRenderer;

		private float startTime;	// start of timed game mode

        // Use this for initialization
        private void Start() {
            game.hopper = this;

            // Being kinematic, the hopper is never moved by physics, but its trigger contacts
            // still reach OnTriggerEnter2D.
            GetComponent<Rigidbody2D>().isKinematic = true;

            spriteRenderer = GetComponent<SpriteRenderer>();
            rowMaker = GetComponent<RowMaker>();
            curRow = startRow;
            curLanding = startLanding;
            hopState = HopState.STAND;

			// Registering replaces any delegate set earlier on the TapHandler.
			GetComponent<TapHandler>().registerTapDelegate(onTap);
        }

        // Update is called once per frame
        private void Update() {
            if (game.gameState == GameState.PLAYING || game.gameState == GameState.TUTORIAL) {
                if (hopState == HopState.HOP || hopState == HopState.HOP_DROWN) {
                    animateHop();
                }
            }
        }

		public void onTap(Direction dir) {
			if (game.gameState == GameState.PLAYING) {
				hop (dir);
			}
		}
			
        private void OnTriggerEnter2D(Collider2D other) {
            print("Collided with " + other);
            // CAPTURED stops the hop animation and blocks further hops, since those act only in
            // HOP, HOP_DROWN or STAND.
            hopState = HopState.CAPTURED;
            game.hopperDead();
            Camera.main.GetComponent<CameraFollower>().doNotFollow = true;
        }

        public void hop(Direction dir) {
            // Taps that come while a hop, a drowning or a capture is in progress are dropped.
            if (hopState == HopState.STAND) {
                curLanding = curLanding.getNextLanding(dir);
                curDirection = dir;
                curRow = curRow.nextRow;

                bool toLand = curLanding.isPad;
                // Unity keeps the world position when the parent changes, so the offset held on
                // the old landing becomes the end point in the new landing's space. A water target
                // ends 0.3 units lower.
                lastPosition = transform.localPosition;
                if (!toLand) {
                    lastPosition += Vector3.down * 0.3f;
                }
                transform.parent = curLanding.transform;
                hopTime = Time.time;
                // This is read after reparenting, so the hop starts from the current spot
                // expressed in the new landing's space.
                hopPosition = transform.localPosition;
                hopState = (toLand) ? HopState.HOP : HopState.HOP_DROWN;
                print(hopState + " to " + dir);

                spriteRenderer.sprite = dir == Direction.LEFT ? hopperLeft : hopperRight;
            }
        }

        private void drown() {
            hopState = HopState.DROWN;
            soundManager.playDrownSound();
            spriteRenderer.enabled = false;
            ripple.transform.parent = transform.parent;
            ripple.transform.localPosition = Vector3.zero;
            ripple.SetActive(true);
            shadow.SetActive(false);

            game.hopperDead();

            // The call is made by name after 1.66 seconds, so renaming finish would break it.
            Invoke("finish", 1.66f);
        }

        private void finish() {
            game.gameOver("Drowned");
        }

        private void animateHop() {
            float ratioX = hopCurveX.Evaluate(Time.time - hopTime);
            float ratioY = hopCurveY.Evaluate(Time.time - hopTime);

            Vector3 tempX = Vector3.Lerp(hopPosition, lastPosition, ratioX);
            Vector3 tempY = Vector3.Lerp(hopPosition, lastPosition, ratioY);
            // z snaps to the end value while x and y follow their own curves; for example, ratioX
            // 0.5 puts x halfway between start and end.
            transform.localPosition = new Vector3(tempX.x, tempY.y, lastPosition.z);

            // The hop ends only when both curves evaluate above 0.99, so each curve must rise past
            // that value.
            if (ratioX > 0.99 && ratioY > 0.99) {
                // drowning!
                if (hopState == HopState.HOP_DROWN) {
                    drown();
                }
                // reached next peak - stand
                else if (hopState == HopState.HOP) {
                    if (curDirection == Direction.LEFT) {
                        soundManager.playHopLeftSound();
                    } else {
                        soundManager.playHopRightSound();
                    }

                    curLanding.land();
                    hopState = HopState.STAND;

                    game.updateScore();
                }
            }
        }
    }
}
