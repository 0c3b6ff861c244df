/*
 * Pays out a one-time chest reward: the first lasting contact opens the lid, shows the chest
 * object, adds 50 to the saved coin total and plays a sound.
 */
using UnityEngine;

public class ChestScript : MonoBehaviour {
	
	public GameObject chest;
	public bool collected = false;
	public int coins;
	public AudioClip treasure;
	
	void Start () {
	
	collected = false;
	
	}
	
	void Update () {
	
	}
	
	void OnCollisionStay(Collision collision)
	{
		// The collected flag stops repeat payouts, since OnCollisionStay fires every physics step;
		// for example, 120 saved coins become 170 once and stay there.
		if (collected == false) 
		{
		
	    Debug.Log("ChestHit");
		animation.CrossFade("ChestLid");
		
		chest.SetActive(true);
		
		collected = true;
		
		coins = PlayerPrefs.GetInt("Coins");
		
		coins = coins + 50;
		
		PlayerPrefs.SetInt("Coins", coins);
		
		audio.PlayOneShot (treasure, 0.4F); 
		
		}
	}
}
