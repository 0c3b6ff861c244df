using UnityEngine;

public class StartCameraScript : MonoBehaviour {

	// Seconds since the scene started, in scaled time, so the intro stands still while paused.
	public static float timer;
	
	// Set while the game is paused; a tap on the screen clears it.
	public static bool pauseGame;
	
	// Use this for initialization
	void Start () 
	{
		timer = 0;
		
		pauseGame = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		timer += Time.deltaTime;
		
		if (pauseGame == true)
		{
			Time.timeScale = 0;
			
			// Tap Screen To Continue.
			if (Input.touchCount > 0)
			{
				pauseGame = false;
				
				Time.timeScale = 1;
			}
		}
	}
}
