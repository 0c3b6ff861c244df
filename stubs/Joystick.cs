// Stand-in for the on-screen joystick of the mobile controls: the player's thumb is not read
// here, the example sets position (-1 to 1 on each axis) to where the stick is held.
using UnityEngine;

public class Joystick : MonoBehaviour {

	public Vector2 position;
}
