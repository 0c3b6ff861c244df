using UnityEngine;

public class NewCameraRelativeControl : MonoBehaviour {

	public Joystick moveJoystick;
	
	// A full push moves at forwardSpeed, so it runs, and half a push walks.
	public float forwardSpeed = 6;
	
	// The current speed, which GoatScript reads to pick walk or run.
	public static float speed;
	
	// Update is called once per frame
	void Update () 
	{
		// The stick's x moves along world x and its y along world z.
		speed = moveJoystick.position.magnitude * forwardSpeed;
		
		Vector3 movement = new Vector3(moveJoystick.position.x, 0, moveJoystick.position.y);
		transform.position = transform.position + movement * forwardSpeed * Time.deltaTime;
	}
}
