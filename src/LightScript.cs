/*
 * Maps the graphics setting 0, 1 or 2 to quality levels 0, 1 and 3, saves it under Graphics, and
 * applies the saved value on Start, defaulting to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightScript : MonoBehaviour {

	public Slider graphicsSlider;
	
	// Use this for initialization
	void Start () {
		
		if(!PlayerPrefs.HasKey ("Graphics")) 
		{
			PlayerPrefs.SetFloat("Graphics", 0);
		}
			
		ChangeShadows(PlayerPrefs.GetFloat("Graphics"));
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void ChangeShadows (float newValue)
	{
		// Only exact values of 0, 1 or 2 are acted on, so a value such as 1.5 changes nothing.
		// Passing false skips applying expensive changes such as anti-aliasing.
		if (newValue == 0) 
		{
			QualitySettings.SetQualityLevel( 0, false );
			
			PlayerPrefs.SetFloat("Graphics", 0);
		}
				
		else if (newValue == 1)
		{
			QualitySettings.SetQualityLevel( 1, false );
			
			PlayerPrefs.SetFloat("Graphics", 1);
		}
				
		else if (newValue == 2) 
		{
		    QualitySettings.SetQualityLevel( 3, false );
			
			PlayerPrefs.SetFloat("Graphics", 2);
		}
	}
	
	public void UpdateGraphics()
	{
		// Looks the slider up by name on each call and sets it to the stored setting.
		graphicsSlider = (Slider) GameObject.Find("GraphicsSlider").GetComponent(typeof(Slider));
		graphicsSlider.value = PlayerPrefs.GetFloat("Graphics");
	}
}
