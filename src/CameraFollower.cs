/*
 * Moves the camera toward a target object after the frame's other updates, in one of two modes.
 * The first is a smoothed glide to a fixed offset that ends once the camera is close enough. The
 * second is a per-frame chase along Y, and optionally X, that keeps the camera's own Z.
 * followTarget sets the target and the mode, while a null target or doNotFollow freezes the
 * camera.
 */
using UnityEngine;

namespace Game
{
	public class CameraFollower : MonoBehaviour
	{
		public float followSpeedY = 3f;

		public float followSpeedX = 5f;

		public float offsetY = -3f;

		public float eta = 3f;

		public float distRange = 5f; 

		public GameObject target;

		public bool followX = false;

		public bool doNotFollow = false;

		public AnimationCurve speedCurve;

		private bool linear = false;

		private Vector3 curVelocity;

		// Use this for initialization
		void Start ()
		{
		
		}

		public void followTarget(GameObject target, bool linear)
		{
			this.linear = linear;
			this.target = target;
		}
		
		// Update is called once per frame
		void LateUpdate ()
		{
			if (target != null && !doNotFollow) {
				if (linear) {
					// With offsetY at -3 the goal sits 3 units above the target and 10 units back
					// on Z.
					Vector3 goal = target.transform.position - offsetY * Vector3.up - 10 * Vector3.forward;
					transform.position = Vector3.SmoothDamp (transform.position, goal, ref curVelocity, eta);
					if (Vector3.Distance(transform.position, goal) < 0.01f) {
						// Within 0.01 units the glide hands over to the chase mode, so each
						// followTarget call with linear set glides once.
						linear = false;
					}
				}
				else {
					float xPosition = transform.position.x;
					if (followX) {
						float targetPositionX = target.transform.position.x;
						float distance = Mathf.Abs (targetPositionX - xPosition);
						// The curve is sampled at distance over distRange; for example, 2.5 units
						// off with distRange 5 samples it at 0.5.
						float speedX = followSpeedX * speedCurve.Evaluate (distance / distRange);
						xPosition = transform.position.x + (targetPositionX - transform.position.x) * Time.deltaTime * speedX;
					}
					float targetPositionY = target.transform.position.y - offsetY;
					float yPosition = transform.position.y + (targetPositionY - transform.position.y) * Time.deltaTime * followSpeedY;
					transform.position = new Vector3 (xPosition, yPosition, transform.position.z);
				}
			}
		}
	}
}
