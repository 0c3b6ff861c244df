/*
 * Counts a maze run down from mazeTime, shares the static failed and complete flags with MazeEnd,
 * and fails the run once when time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class MazeTimer : MonoBehaviour {
	
	public bool timerStart;
	public float timer;
	public Text timerText;
	public GameObject mazeFailText;
	public static bool failed;
	
	public GameObject player;
	
	public GameObject endMazeGate;
	public GameObject mazeTimer;
	
	public int mazeTime;
	
	public static bool complete;
	
	void Start ()
	{
		timer = mazeTime;
		
		failed = false;
		
		complete = false;
	}
	
	void Update ()
	{
		// complete is set by MazeEnd, which freezes the countdown.
		if (timerStart && timer > 0 && complete == false)
		{
			timer -= Time.deltaTime;
			
			timerText.text =  timer.ToString("00:00:##");
		}
		
		// The failed flag makes FailedMaze run only once per run; if mazeTime is 0, this fires on
		// the first frame.
		if (timer <= 0 && failed == false) 
		{
            failed = true;
			
			FailedMaze();
		}
	}
	
	/// <summary>
	/// Begins a run and flags it as active in saved data; clearing failed lets a failed maze be
	/// retried.
	/// </summary>
	public void StartTimer()
	{
		PlayerPrefs.SetInt("MazeActive", 1);
		
		timer = mazeTime;
		
		failed = false;
		
		complete = false;
		
		timerStart = true;
	}
	
	public void FailedMaze()
	{
		mazeTimer.SetActive(false);
		
		endMazeGate.SetActive(true);
		
		timerStart = false;
		
		timer = mazeTime;
		
		mazeFailText.SetActive(true);
	}
}
