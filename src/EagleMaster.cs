/*
 * Decides when to launch an eagle from energy changes. A launch needs energy at or below
 * lowEnergyLimit, a hopper that isn't drowning, no eagle out, and a random rest time passed since
 * the last launch. It then sends either eagle with equal odds and counts the attempt.
 */
using System;
using UnityEngine;

namespace Game
{
	public class EagleMaster : MonoBehaviour
	{
		public GameControl game;
		public Transform minPosition;
		public Transform hopper;

		public EagleControl leftEagle;
		public EagleControl rightEagle;

		public int avgQueueSize = 10;

		public int initialQVal = 10;

		public int lowEnergyLimit = 15;

		public int minHops = 10;

		public float restTimeMin = 2f;
		public float restTimeMax = 6f;

		public int captureAttempts;

		private float eagleStartTime;

		private int frameCount;

		// Use this for initialization
		void Start ()
		{
			game.energyBar.listener += onEnergyChange;
		}

		private void onEnergyChange (float percent)
		{
			if (percent <= lowEnergyLimit && game.hopper.hopState != HopperControl.HopState.DROWN
				&& !anyEaglesFlying ()
			    && Time.time - eagleStartTime > UnityEngine.Random.Range(restTimeMin, restTimeMax) ) {
				sendEagle ();
				eagleStartTime = Time.time;
			}
		}

		private void sendEagle ()
		{
			captureAttempts++;
			if (UnityEngine.Random.Range (0, 1f) < 0.5f) {
				print ("Sending right eagle");
				rightEagle.fly ();
			} else {
				print ("Sending left eagle");
				leftEagle.fly ();
			}
		}

		private bool anyEaglesFlying ()
		{
			return rightEagle.state != EagleControl.State.WAITING
			|| leftEagle.state != EagleControl.State.WAITING;
		}
	}
}
