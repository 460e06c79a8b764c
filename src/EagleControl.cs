/*
 * Drives one eagle through three states. fly sends it from its perch toward a random point, and
 * each frame SmoothDamp moves it there. A flight that ends without a catch returns the eagle under
 * its master at its saved local position. Touching an object tagged Player parents that object to
 * the eagle, and on arrival the game ends and the attempt count is logged.
 */
using System;
using UnityEngine;

namespace Game
{
	public class EagleControl : MonoBehaviour
	{
		public enum State
		{
			WAITING,
			FLYING,
			PREYED
		}
		public GameControl game;
		public SoundManager soundManager;
		public float eta = 1f;
		public float jitter = 0.16f;
		public Transform targetMin;
		public Transform targetMax;
		public EagleMaster master;
		public State state;
		private Vector3 targetPosition;
		private Vector3 startPosition;
		private Vector3 curVelocity;
		private float smoothTime;

		void Start ()
		{
			GetComponent<Rigidbody2D> ().isKinematic = true;
		}

		void Update ()
		{
			if (state == State.FLYING || state == State.PREYED) {
				animateFlight ();
			}
		}

		public void fly ()
		{
			if (state == State.WAITING) {
				// Reach grows with hops: at 150 hops the factor is 0.5, so the target lies in the
				// nearer half between targetMin and targetMax. Because Lerp clamps, from 300 hops
				// on any point on that span is possible.
				float factor = game.totalHops / 300f;
				targetPosition = Vector3.Lerp (targetMin.position, targetMax.position, UnityEngine.Random.Range(0f, factor));
				startPosition = transform.localPosition;
				smoothTime = eta + UnityEngine.Random.Range (-jitter/2, jitter/2);
				curVelocity = Vector3.zero;
				transform.parent = null;
				state = State.FLYING;
				soundManager.playBirdSound ();
			}
		}

		private void animateFlight ()
		{
			transform.position = Vector3.SmoothDamp (transform.position, targetPosition, ref curVelocity, smoothTime);
			if (Vector3.Distance(transform.position, targetPosition) <= 0.05f) {
				onFlightCompleted ();
			}
		}

		public void onFlightCompleted ()
		{
			if (state == State.FLYING) {
				state = State.WAITING;
				//reached random position
				transform.parent = master.transform;
				transform.localPosition = startPosition;
			}
			else if (state == State.PREYED) {
				state = State.WAITING;
				game.gameOver ("Captured");
				Analytics.logEagleStats (gameObject.name, master.captureAttempts);
			}
		}

		void OnTriggerEnter2D (Collider2D other)
		{
			if (other.tag == "Player") {
				//hit the hopper
				print ("Collided with " + other);
				state = State.PREYED;
				other.transform.parent = transform;
				other.transform.localPosition = Vector3.zero;
				soundManager.playCaptureSound ();
			}
		}
	}
}
