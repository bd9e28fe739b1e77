/*
 * F toggles the camera between turning to face the object named "Ball Center" every frame and the
 * rotation it had at Start, which is restored when tracking stops.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public Transform ballCenter;
	public bool followBall;
	public Vector3 originalCameraRotation;
	void Awake () {
		ballCenter = GameObject.Find ("Ball Center").transform;	
	}

	// Use this for initialization
	void Start () {
		originalCameraRotation = transform.rotation.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		// The else if below keeps a single F press from flipping the flag twice in one frame.
		if (followBall && Input.GetKeyDown(KeyCode.F))
		{
			followBall = false;
		
			transform.localRotation = Quaternion.Euler(originalCameraRotation);
		
		}
		else if(followBall == false && Input.GetKeyDown(KeyCode.F))
		{
			followBall = true;
		}

		if(followBall)
		{
			transform.LookAt(ballCenter);
		}

	}

}
