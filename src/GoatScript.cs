/*
 * Runs the player goat: each frame it moves the goat forward along z, counts distance while the
 * move joystick is pushed, saves that distance and triggers ads at set intervals, picks an
 * animation from the ramming, stationary and speed state, and treats Escape as pause and then
 * quit. FixedUpdate feeds the stationary flag through a delayed position check, and Ram opens a
 * one-second window in which the collider is on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GoatScript : MonoBehaviour {
	
	public float currentX;
	public float currentY;
	public float currentZ;
	
	public float storeX;
	public float storeY;
	public float storeZ;
	
	public int move;
	public float movementSpeed;
	public float idleTime;
	
	public bool movingX;
	public bool stationary;
	public bool jumping;
	public bool ramming;
	public bool idle;
	
	public Joystick moveJoystick;
	public Joystick rotateJoystick;
	
	public float distanceTravelled;
	public float splitTravelled;
	public float splitAdTravelled;
	public float goatSpeed;
	
	public static int coins;
	
	public GUIText gameQuitText;
	
	public GameObject lowEnergyText;
	
	public static int currentAbility;
	
	// Use this for initialization
	void Start () 
	{
		stationary = true;
		
		idleTime = 0;
		
		distanceTravelled = PlayerPrefs.GetFloat("Distance");
		
		currentAbility = 0;
		
		StartCoroutine(STARTGAME());
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 position = transform.position;
		position.z = transform.position.z + move * Time.deltaTime; //Changes The Forward Movement Of The Goat(Constant)(Difficult With Acceleration)
		transform.position = position;
		
		goatSpeed = NewCameraRelativeControl.speed;
		
		coins = PlayerPrefs.GetInt("Coins");
	
	    // Only a positive x or y past 0.5 counts; at 0.1 per second, one unit of split distance
	    // takes about 10 seconds of pushing.
	    if (moveJoystick.position.x > 0.5F || moveJoystick.position.y > 0.5F)
		{ 
			distanceTravelled += 0.1F * Time.deltaTime;
			
			splitTravelled += 0.1F * Time.deltaTime;
			
			splitAdTravelled += 0.1F * Time.deltaTime;
			
			// Distance is written to PlayerPrefs about every 10 seconds of movement rather than
			// every frame.
			if (splitTravelled > 1) 
			{
				splitTravelled = 0;
				PlayerPrefs.SetFloat("Distance", distanceTravelled);
			}
			
			// 20 units is about 200 seconds of pushing; the ad coroutine then reveals
			// lowEnergyText after 0.8 seconds.
			if (splitAdTravelled > 20)
			{
				StartCoroutine(AdDisplay());
				
				splitAdTravelled = 0;
			}
		}
		
		if (ramming == false)
		{
		if (stationary) 
		{
			// The goat plays idleBreathe for its first 4 seconds at rest, then idleEat; idleTime
			// resets as soon as it moves.
			if (idleTime < 4) animation.CrossFade("idleBreathe");
				
			if (idleTime >= 4) animation.CrossFade("idleEat");
			
			idle = true;
			
			idleTime += Time.deltaTime;
		}
		
		else
		{
		// Speed comes from NewCameraRelativeControl.speed: at 3 or less the goat walks, and above
		// 3 it runs.
		if (goatSpeed <= 3) animation.CrossFade("walk");
		
		if (goatSpeed > 3) animation.CrossFade("run");
		
		idle = false;
		
		idleTime = 0;
		}
		
		}
		
		else if (ramming == true) animation.CrossFade("ramAttack");
		
        if(Input.GetKeyDown (KeyCode.Escape))
        {
			PlayerPrefs.SetFloat("Distance", distanceTravelled);
			
			// The first press pauses the game and shows the prompt, and a press while paused
			// quits; distance is saved before either.
			if (StartCameraScript.pauseGame == false)
			{
				gameQuitText.text = "Stop Being A Goat?!!.\n Press Again To Quit or Tap Screen To Continue";
				StartCameraScript.pauseGame = true;
			}
			else if (StartCameraScript.pauseGame)
			Application.Quit();
        }
	}
	
	void FixedUpdate ()
	{
		currentX = transform.position.x;
		// Each step starts a coroutine with the x stored on the previous step, then stores the
		// current x for the next one, so several checks overlap.
		StartCoroutine(checkMovement(storeX));
		storeX = currentX;
	}
	
	IEnumerator checkMovement (float storedX)
	{
		yield return new WaitForSeconds (0.2f);
		movementSpeed = transform.position.x - storedX;
		
		// This is an exact float comparison, so any shift in x over the 0.2 seconds counts as
		// moving; only x is checked.
		if (transform.position.x.Equals(storedX)) stationary = true;
		
		else stationary = false;
	}
	
	/// <summary>
	/// Ramming overrides the locomotion animations and switches the collider on; UnRam undoes both
	/// after one second.
	/// </summary>
	public void Ram()
	{
		collider.enabled = true;
		
		ramming = true;
		
		StartCoroutine(UnRam());
	}
	
	IEnumerator AdDisplay()
	{
		AdmobAd.Instance().LoadInterstitialAd();
		
		yield return new WaitForSeconds (0.8f);
		
		lowEnergyText.SetActive(true);
	}
	
	IEnumerator UnRam()
	{
		yield return new WaitForSeconds(1);
		
		ramming = false;
		
		collider.enabled = false;
	}
	
	public void SetJumpAbility()
	{
		currentAbility = 1;
	}
	
	public void SetRunAbility()
	{
		currentAbility = 2;
	}
	
	IEnumerator MoveForward ()
	{
		yield return new WaitForSeconds(0.3F);
		
		Vector3 localPosition = transform.localPosition;
		localPosition.z = transform.localPosition.z + 1;
		transform.localPosition = localPosition;
		
		yield return new WaitForSeconds(0.5F); 
		
		localPosition = transform.localPosition;
		localPosition.z = transform.localPosition.z - 1;
		transform.localPosition = localPosition;
		
	}
	
	/// <summary>
	/// Restores normal time scale half a second after Start.
	/// </summary>
	IEnumerator STARTGAME ()
	{
		yield return new WaitForSeconds(0.5F);
		
		Time.timeScale = 1;
	}
}
