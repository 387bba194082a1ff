/*
 * Each frame, maps the LEVEL_FAILED_REASON preference to the failure text; any other reason leaves
 * the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class FailManager : MonoBehaviour {

	public Text TextFeild;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(PlayerPrefs.GetString("LEVEL_FAILED_REASON","No Reason") == "No Reason")
			TextFeild.text = "...";
		else if(PlayerPrefs.GetString("LEVEL_FAILED_REASON","No Reason") == "Fuel Ended")
			TextFeild.text = "OUT OF FUEL!";
		else if(PlayerPrefs.GetString("LEVEL_FAILED_REASON","No Reason") == "Destroyed")
			TextFeild.text = "CRASHED!";


	}
}
