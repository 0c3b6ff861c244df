/*
 * Any collider entering the trigger marks the gate mission as done in saved data and swaps the
 * panel for the exclamation marker.
 */
using UnityEngine;

public class Gate : MonoBehaviour {

	public GameObject panelMat;
	public GameObject exclamMat;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider collider) 
	{
		PlayerPrefs.SetInt("GateMission", 1);
		
		panelMat.SetActive(false);
		
		exclamMat.SetActive(true);
	}
}
