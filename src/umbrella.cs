using UnityEngine;

public class umbrella : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The umbrella starts hidden, then Update mirrors MainStatic.objectEnabledOn on every
		// frame.
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(MainStatic.objectEnabledOn)
		   renderer.enabled = true;
		
		else 
		   renderer.enabled = false;
	}
	
	void Main()
	{
	
	}
}
