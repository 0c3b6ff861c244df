/*
 * Any collider crossing the start line starts the shared RaceTimer counting.
 */
using UnityEngine;

public class RaceStartLine : MonoBehaviour {

	void OnTriggerEnter (Collider collider)
	{
		RaceTimer.timerStart = true;
	}

}
