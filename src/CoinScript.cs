/*
 * A spinning pickup worth 10 coins that only the object named Player can collect, and only once:
 * it adds to the saved total, shows coinText, hides itself and plays a sound.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
	
	public int coins;
	public GameObject coinText;
	public bool collected = false;
	public AudioClip coinSound;

	void Start () {
	
	    collected = false;
	
	}
	
	void Update () {
	
	transform.Rotate(Vector3.forward * 50 * Time.deltaTime);
	
	}
	
	void OnTriggerEnter (Collider collider)
	{	
		if (collider.gameObject.name == "Player")
		{
		if (collected == false) 
		   {
			
		    collected = true;
	
		    Debug.Log("CoinHit");
			
			coins = PlayerPrefs.GetInt("Coins");
			
			coins = coins + 10;
			
			PlayerPrefs.SetInt("Coins", coins);
			
			coinText.SetActive(true);
			
			// The object stays active so the one-shot sound can finish; only its renderer and
			// collider are turned off.
			renderer.enabled = false;
			
			// this. is needed because the parameter named collider hides the component property.
			this.collider.enabled = false;
			
			audio.PlayOneShot (coinSound, 0.4F);  
	
		   }
		}
	}
}
