/*
 * While isPlay is set, moves the object toward targetPosition at speed units per second and sets
 * its local rotation to targetRotation each frame. Start clears isPlay and copies the current pose
 * into both targets.
 */
using UnityEngine;

public class ObjMove : MonoBehaviour
{
		public bool isPlay;
		public float speed;
		public Vector3 targetPosition;
		public Vector3 targetRotation;

		void Start ()
		{
				isPlay = false;
				targetPosition = transform.position;
				targetRotation = transform.rotation.eulerAngles;
		}
	
		void Update ()
		{
				if (!isPlay)
						return;

				transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * speed);
				
				Quaternion tmp = transform.localRotation;
				tmp.eulerAngles = targetRotation;
				transform.localRotation = tmp;
		}

		void CheckMoveEnd ()
		{
				
		}

}
