/*
 * Drives the HUD: it seeds the saved Distance and Coins keys, scales fonts to the screen,
 * refreshes the coin and distance labels every frame, and reveals the coin and mission graphics at
 * set points of StartCameraScript.timer.
 */
using UnityEngine;

public class GUIScript : MonoBehaviour {

	public GUIText coinText;
	
	public GUIText milesText;
	
	public GUITexture coinTexture;
	public GUITexture mission1Texture;
	
	// Use this for initialization
	void Start () 
	{
		// Font size is one eighteenth of the shorter side, so a 1920x1080 screen gives 1080/18 =
		// 60.
		coinText.fontSize = Mathf.Min(Screen.height,Screen.width)/18;
		
		milesText.fontSize = Mathf.Min(Screen.height,Screen.width)/18;
		
		if(!PlayerPrefs.HasKey ("Distance")) 
		{
			PlayerPrefs.SetFloat("Distance", 0);
		}
		
		if(!PlayerPrefs.HasKey ("Coins")) 
		{
			PlayerPrefs.SetInt("Coins",0);
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		coinText.text =  "x " + PlayerPrefs.GetInt("Coins");
		// Distance is floored, so 3.9 shows as 3.
		milesText.text = "Goat Miles: " + Mathf.FloorToInt(PlayerPrefs.GetFloat("Distance"));
		
		if(StartCameraScript.timer > 16)
		{
		coinText.enabled = true;
		coinTexture.enabled = true;
		}

		// The mission texture is turned on only during this one-second window, and nothing here
		// turns it off again.
		if(StartCameraScript.timer > 20 && StartCameraScript.timer < 21)
		{
		mission1Texture.enabled = true;
		}
	}
}
