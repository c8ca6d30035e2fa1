using UnityEngine;

namespace MimeVex
{
	[AddComponentMenu("Camera-Control/Seconday Angle SmoothFollow")]
	public class SecondayAngleSmoothFollow : MonoBehaviour
	{
		public bool SecondaryView	= false;
		public bool ZoomIn			= false;

		/// <summary>
		/// Yaw offset in degrees that the secondary view rotates from the target's facing.
		/// </summary>
		public float AngleDifference	= 120f;
		public float distance 			= 10.0f;
		public float height 			= 5.0f;
		public float heightDamping 		= 2.0f;
		public float rotationDamping 	= 0.5f;
		public float zoomDamping 		= 1.0f;

		public float normalFieldOfView = 60;
		public float zoomStateFieldOfView = 50;
		
		public Transform target;
		
		private Transform secondaryViewTarget;
		private Transform primaryViewTarget;

		private float CurrentFieldOfView;
		private float DesiredFieldOfView;
		
		void Start () 
		{
			CurrentFieldOfView 	= normalFieldOfView;
			DesiredFieldOfView 	= normalFieldOfView;
			
			if (target != null)
			{
				// Without a target at Start, the helper object is made later in LateUpdate once a
				// target is assigned.
				CreateGameObjects();
			}
		}
		
		void CreateGameObjects ()
		{
			// creat secondary game object
			GameObject go = new GameObject("GO");
			// Parenting to the target makes the helper follow its position and rotation, offset
			// only by AngleDifference in yaw.
			secondaryViewTarget = go.transform;
			secondaryViewTarget.parent = target;

			// set its position localy
			secondaryViewTarget.localPosition = Vector3.zero;
			// set it's rotation
			secondaryViewTarget.localRotation = Quaternion.Euler(new Vector3(0, AngleDifference, 0));
			
			// save the target locally
			primaryViewTarget = target;
		}
		
		void LateUpdate ()
		{
			// Early out if we don't have a target
			if (!target)
				return;

			// A target assigned from outside (neither view's) gets its own helper and becomes the
			// primary view.
			if (target != primaryViewTarget && target != secondaryViewTarget)
			{
				CreateGameObjects();
			}

			// Swapping target switches the view. Rotation and height damping then turn the camera
			// smoothly to the new angle instead of cutting.
			target = SecondaryView ? secondaryViewTarget : primaryViewTarget;
			
			CurrentFieldOfView = camera.fieldOfView;
			
			if (ZoomIn)
			{
				DesiredFieldOfView = zoomStateFieldOfView;
			}
			else
			{
				DesiredFieldOfView = normalFieldOfView;
			}

			// Eases the field of view toward the wanted value at zoomDamping per second.
			camera.fieldOfView = Mathf.Lerp(CurrentFieldOfView, DesiredFieldOfView, zoomDamping * Time.deltaTime);
			
			float wantedRotationAngle 	= target.eulerAngles.y;
			float wantedHeight 			= target.position.y + height;
	
			float currentRotationAngle 	= transform.eulerAngles.y;
			float currentHeight 		= transform.position.y;
		
			// damp the rotation
			currentRotationAngle 		= Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
			// damp the height
			currentHeight 				= Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
			// Convert to quaternions for calculation
			Quaternion currentRotation 	= Quaternion.Euler (0, currentRotationAngle, 0);
		
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position 			= target.position;
			// Uses only the damped yaw, so the camera stays distance meters behind the target on
			// the ground plane whatever the target's pitch or roll.
			transform.position 			-= currentRotation * Vector3.forward * distance;
		
			// Set the height of the camera
			transform.position 			= new Vector3(transform.position.x ,currentHeight ,transform.position.z);
		
			// Always look at the target
			transform.LookAt 			(target);
		}
	}
}
