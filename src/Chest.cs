/*
 * Replays the chest wobble cross-fade on every physics step while anything keeps touching the
 * chest.
 */
using UnityEngine;

public class Chest : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnCollisionStay (Collision collision)
	{
		animation.CrossFade("ChestWobble");
	}
}
