/*
 * Plays the character clip chosen by the shared MainStatic.AniCount value, cross-fading to it
 * every frame, while Main sets every clip to loop and puts all five on layer -1.
 */
using UnityEngine;

public class AnimationTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Values outside 0 to 4 match no branch, so whatever clip was last chosen keeps playing.
		if(MainStatic.AniCount == 0)
			animation.CrossFade("Idle");
		
		if(MainStatic.AniCount == 1)
			animation.CrossFade("Walk");
		
		if(MainStatic.AniCount == 2)
			animation.CrossFade("Cheer");
		
		if(MainStatic.AniCount == 3)
			animation.CrossFade("IdleUmbrella");
		
		if(MainStatic.AniCount == 4)
			animation.CrossFade("WalkUmbrella");
	}
	
	void Main()
	{
		animation.wrapMode = WrapMode.Loop;
		
		animation["Idle"].layer = -1;
		animation["Walk"].layer = -1;
		animation["Cheer"].layer = -1;
		animation["IdleUmbrella"].layer = -1;
		animation["WalkUmbrella"].layer = -1;
	}
}
