using UnityEngine;

public class MainStatic : MonoBehaviour {

	// The clip AnimationTest plays: 0 Idle, 1 Walk, 2 Cheer, 3 IdleUmbrella, 4 WalkUmbrella.
	public static int AniCount;
	
	// On while an umbrella clip plays, and the umbrella shows.
	public static bool objectEnabledOn;
	
	// Update is called once per frame
	void Update () 
	{
		// Keys 1 to 5 pick the clips, as UIText's help lists them.
		if(Input.GetKeyDown(KeyCode.Alpha1)) AniCount = 0;
		
		if(Input.GetKeyDown(KeyCode.Alpha2)) AniCount = 1;
		
		if(Input.GetKeyDown(KeyCode.Alpha3)) AniCount = 2;
		
		if(Input.GetKeyDown(KeyCode.Alpha4)) AniCount = 3;
		
		if(Input.GetKeyDown(KeyCode.Alpha5)) AniCount = 4;
		
		objectEnabledOn = AniCount == 3 || AniCount == 4;
	}
}
