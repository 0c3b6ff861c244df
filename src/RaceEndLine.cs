/*
 * Finishes the race: any collider entering stops RaceTimer and sets complete, which makes
 * RaceTimer save a best time, while the panel, texts and buttons switch to the results view and
 * the start line is hidden.
 */
using UnityEngine;

public class RaceEndLine : MonoBehaviour {

    public GameObject panel;
	public GameObject exclamation;
	public GameObject text1;
	public GameObject text2;
	
	public GameObject playButton;
	public GameObject startLine;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnTriggerEnter (Collider collider)
	{
        RaceTimer.timerStart = false;
		RaceTimer.complete = true;
		
		panel.SetActive(false);
		exclamation.SetActive(true);
		text1.SetActive(true);
		text2.SetActive(false);
		
		playButton.SetActive(true);
		startLine.SetActive(false);
	
	}
}
