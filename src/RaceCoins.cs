using UnityEngine;

public class RaceCoins : MonoBehaviour 
{

	public static GameObject thisObject;
	
	void Start()
	{
		// Only the last RaceCoins to start is kept, and KillCoins destroys that one.
		thisObject = gameObject;
	}
	
	void Update()	
	{
	
	}
	
	//Destroys The Coins From The Race
	public static void KillCoins()
	{
		Destroy(thisObject);
	}
}
