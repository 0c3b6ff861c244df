using UnityEngine;
using UnityEngine.UI;

public class GUICoin : MonoBehaviour {

	public Text coinText;
	
	void Start ()
	{
		coinText = (Text) GetComponent(typeof(Text));
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The count is read every frame, so coins saved by any pickup show at once.
		coinText.text =  "" + PlayerPrefs.GetInt("Coins");
	}
	
}
