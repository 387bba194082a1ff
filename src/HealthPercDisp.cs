/*
 * Shows the health bar's fill amount as a percentage, with rounding that depends on the loaded
 * scene's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthPercDisp : MonoBehaviour {


	public Text HealtText;

	public Image HealBar;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Application.loadedLevelName == "Scene3")
		{
			// Rounds to the nearest 10 percent: a fill of 0.46 gives 4.6, which rounds to 5 and
			// shows 50%.
			float HealthPercValueFirst = Mathf.Round((HealBar.fillAmount*10)) *10;
			HealtText.text = ""+((int)HealthPercValueFirst)+"%";
		}

		else if(Application.loadedLevelName == "Scene2")
		{
			// Truncates instead of rounding: 0.468 shows 46%.
			float HealthPercValueFirst = (HealBar.fillAmount) *100;
			HealtText.text = ""+((int)HealthPercValueFirst)+"%";
		}

		else if(Application.loadedLevelName == "Scene1")
		{
			// Rounds to the nearest whole percent: 0.468 shows 47%.
			float HealthPercValueFirst = Mathf.Round((HealBar.fillAmount*100))*1;
			HealtText.text = ""+((int)HealthPercValueFirst)+"%";
		}
		else if(Application.loadedLevelName == "Scene4")
		{
			float HealthPercValueFirst = Mathf.Round((HealBar.fillAmount*10)) *10;
			HealtText.text = ""+((int)HealthPercValueFirst)+"%";
		}
	}
}
