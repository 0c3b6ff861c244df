using UnityEngine;

public class AdvertScript : MonoBehaviour {
	
	public Camera uicamera;
	public RaycastHit hit;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.touchCount>0) 
		{ 
		    Touch touch = Input.touches[0]; 
			
		    // Only the first touch opens the store page, on the frame it begins and when it lands
		    // on this texture.
		    if(touch.phase==TouchPhase.Began && guiTexture.HitTest(touch.position)) 
			{ 
			    Application.OpenURL("https://play.google.com/store/apps/details?id=com.galrilia.reindeersimulator&hl=en_GB");
		    }
	    }
    }
}
