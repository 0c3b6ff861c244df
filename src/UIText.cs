/*
 * Builds a help text listing the keys for the five animations and their keyframe ranges, and puts
 * it in this object's GUIText on Start; the leading newlines put each entry on its own line.
 */
using UnityEngine;

public class UIText : MonoBehaviour {
	
	public UnityScript.Lang.Array TextArray = new UnityScript.Lang.Array(); 
	// Use this for initialization
	void Start () {
		TextArray.Add("- 1 Key(Idle) / 2 Key(Walk) / 3 Key(Cheer) / 4 Key(Idle_Umbrella) / 5 key(Walk_Umbrella)");
		TextArray.Add("\n- Using Animator(Prject Tab -> FBX Folder -> Select Object -> Inspector Tab -> Rig(Generic)");
		TextArray.Add("\n- All Object KeyFrame : 0-110(Idel) / 115-155(Walk) / 160-270(Cheer) / 275-385(Idle_Umbrella) / 390-430(Walk_Umbrella)");
	    guiText.text = "" + TextArray;
	}
	
	void Main () {
		
	}
}
