using UnityEngine;

public class MainGate : MonoBehaviour {

	public int gateOpen;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
        // City is read every frame, so the gate opens as soon as 1 is stored.
        gateOpen = PlayerPrefs.GetInt("City");
	
	    if (gateOpen == 1) 
	    { 
	       animation.CrossFade("GateOpen");
	    }
		
		else
		   animation.CrossFade("GateClosed");
		
	}
}
