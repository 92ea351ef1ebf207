using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	/// <summary>
	/// Camera follower run in LateUpdate, so it reads the target's position after the target has
	/// moved this frame.
	/// </summary>
	public class SmoothFollow : MonoBehaviour
	{
		private void Start()
		{
		}

		// Update is called once per frame
		private void LateUpdate()
		{
			// Early out if we don't have a target
			if (!target)
			{
				return;
			}

			// Only yaw and height are damped. The target's pitch and roll are ignored, so the
			// camera stays level behind it.
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;

			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);

			// Damp the height
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);

			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// This sets the horizontal offset. With yaw 90 and distance 10, the camera sits 10
			// units along -x from the target.
			transform.position -= currentRotation*Vector3.forward*distance;

			// Set the height of the camera
			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

			// Always look at the target
			transform.LookAt(target);
		} 

		// DAMPING SMOOTHLY ROTATES THE CAMERA TOWARDS THE TARGET
		// HEIGHT DAMPING ALLOWS US TO CONTROL SMOOTH MOVEMENT ON THE Y AXIS (VERTICAL)
		// THE DISTANCE VARIABLE DETERMINES HOW FAR BEHIND THE TARGET THE CAMERA FOLLOWS
		// HEIGHT VARIABLE DETERMINES HOW HIGH SHOULD THE CAMERA BE ORIENTED ABOVE THE TARGET
		[SerializeField]
		private Transform target;
		/// <summary>
		/// Scaled by deltaTime to give the lerp fraction. At 60 fps, 3 moves 5% of the remaining
		/// angle per frame, and 0 never turns.
		/// </summary>
		[SerializeField]
		private float rotationDamping;
		[SerializeField]
		private float heightDamping;
		[SerializeField]
		private float distance = 10.0f;
		[SerializeField]
		private float height = 5.0f;
	}
}
