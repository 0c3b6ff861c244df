using UnityEngine;
using UnityEngine.UI;

public class GraphicsSlider : MonoBehaviour {

	public Slider graphicsSlider;
	
	// Use this for initialization
	void Start () {
	// The slider is found by scene name, so the object must be named sliderName.
	graphicsSlider = (Slider) GameObject.Find("sliderName").GetComponent(typeof(Slider));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
