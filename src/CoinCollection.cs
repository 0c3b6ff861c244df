using UnityEngine;

public class CoinCollection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Each collision start is only logged, and no coins are added here.
	/// </summary>
	void OnCollisionEnter (Collision collider) 
	{
	
	Debug.Log("CoinCollect");
	
	}
	
	
	
}
