/*
 * While isMoving, keeps the camera 6 units below the character's local y; once that reaches 0 or
 * less, it snaps to y 0 and stops.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

	public Transform Character;
	public bool isMoving;

	void Start () {	
	
	}

	void Update () {
		if (isMoving) {
			MovingCam ();
		}
	}

	void MovingCam()
	{
		transform.position= new Vector3(0, Character.localPosition.y-6, -10);
		if (transform.position.y <= 0) {
			transform.position = new Vector3 (0, 0, -10);
			isMoving = false;
		}
	}

}
