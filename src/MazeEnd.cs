using UnityEngine;

public class MazeEnd : MonoBehaviour {

	public GameObject mazeEndGate;
	public GameObject completeText;
	public GameObject mazeTimer;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider collider) 
	{
		// Reaching the exit after the time runs out does nothing. Otherwise the countdown stops
		// and MazeActive is cleared.
		if (MazeTimer.failed == false)
		{
		MazeTimer.complete = true;
	
		completeText.SetActive(true);
		
		mazeTimer.SetActive(false);
		
		PlayerPrefs.SetInt("MazeActive", 0);
		}
	}
}
