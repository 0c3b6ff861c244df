/*
 * Times the race through static flags set by the start and end lines and shows the running time in
 * two labels. When the race ends, it saves any new best under RaceBest and removes the race coins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RaceTimer : MonoBehaviour {
	
	//Bool for starting timer when the player has past the start line
	public static bool timerStart;
	public static float timer;
	
	//The final timer string
	public Text timerTextStart;
	public Text timerTextEnd; 
	public float minutes;
	public float seconds;
	public string timeString;
	public static bool complete;
	
	
	void Start ()
	{
		
		timerStart = false;
		complete = false;
		timer = 0;
		
		if(!PlayerPrefs.HasKey("RaceBest"))
		{
			PlayerPrefs.SetFloat("RaceBest", 0);
		}
	}
	
	void Update ()
	{
		if (timerStart && !complete)
		{
			timer += Time.deltaTime;
			
			// For example, 75.4 seconds gives minutes = 1 and seconds = 15.
			minutes = Mathf.Floor (timer / 60);
			seconds = Mathf.Floor (timer - (minutes * 60));
			
            // Below 10, the 0# pattern pads a leading zero, so 7.25 shows as 07.25, while 12.3456
            // shows as 12.346.
            if(timer >= 10)
			{
				timerTextStart.text =  timer.ToString("##.###");
				timerTextEnd.text =  timer.ToString("##.###");
			}
			else if (timer < 10)
			{
				timerTextStart.text =  timer.ToString("0#.###");
				timerTextEnd.text =  timer.ToString("0#.###");
			}
			
		}
		
		// This runs once per finish, since UpdateBestScore clears complete straight away.
		if (!timerStart && complete)
			StartCoroutine(UpdateBestScore());
	}
	
	public IEnumerator UpdateBestScore()
	{
		complete = false;
		
		RaceCoins.KillCoins();
		
		yield return new WaitForSeconds(0.2F);
		
		float oldTime = PlayerPrefs.GetFloat("RaceBest");
		
		
		// A stored 0 means there is no best yet, so the first finish is always saved; after that,
		// 38.2 would replace 42.5.
		if (timer < oldTime || oldTime == 0)
		{
			PlayerPrefs.SetFloat("RaceBest", timer);
			Debug.Log("New Best");
		}
		
	}
	
	public void ResetTimer()
	{
		complete = false;
		
		timer = 0;
		
		timerTextStart.text =  timer.ToString("0#.###");
		timerTextEnd.text =  timer.ToString("0#.###");
	}
}
