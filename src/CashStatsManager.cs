/*
 * Counts earned cash into the total on screen. Start loads both values and saves the new total at
 * once. After 0.75 s, Update moves cash across in shrinking steps each frame, with the coin sound
 * objects on while it runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashStatsManager : MonoBehaviour {

	public Text ECash;
	public Text TCash;

	int CurrentCashValue,TotalCashLocalValue;

	bool StartAnim;

	public GameObject CoinSoundSource;
	public GameObject CoinSoundSource2;

	void Startt () {


	
	}
	
	// Update is called once per frame
	void Update () {
	
		ECash.text = ""+CurrentCashValue;
		TCash.text = ""+TotalCashLocalValue;

		// Steps shrink as the remainder drops: 130 goes to 90, 50, 10, then 6, 2 and 0 in steps of
		// at most 4.
		if(StartAnim && CurrentCashValue >= 300)
		{
			CurrentCashValue -= 80;
			TotalCashLocalValue += 80;

			if(PlayerPrefs.GetInt("SOUND", 0) == 1)
			{
				CoinSoundSource.SetActive(true);
				CoinSoundSource2.SetActive(true);
			}
		}
		else if(StartAnim && CurrentCashValue >= 50)
		{
			CurrentCashValue -= 40;
			
			TotalCashLocalValue += 40;

			if(PlayerPrefs.GetInt("SOUND", 0) == 1)
			{
				CoinSoundSource.SetActive(true);
				CoinSoundSource2.SetActive(true);
			}
		}
		else if(StartAnim && CurrentCashValue >= 1)
		{
			// Min stops the last step from taking the count below zero.
			int step = Mathf.Min(4, CurrentCashValue);
			CurrentCashValue -= step;
			TotalCashLocalValue += step;

		if(PlayerPrefs.GetInt("SOUND", 0) == 1)
		{
			CoinSoundSource.SetActive(true);
			CoinSoundSource2.SetActive(true);
		}
		}
		else
		{
			CoinSoundSource.SetActive(false);
			CoinSoundSource2.SetActive(false);
		}
		

	}

	void Start()
	{
		StartAnim = false;

		CurrentCashValue = PlayerPrefs.GetInt("CURRENT_CASH", 0);

		Invoke("StartECashAnimation",0.75f);

		TotalCashLocalValue = PlayerPrefs.GetInt("TOTAL_CASH", 0);

		// The stored total already includes the earned cash, so the count-up only changes the
		// display.
		PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) + PlayerPrefs.GetInt("CURRENT_CASH", 0));

	}

	void StartECashAnimation()
	{
		StartAnim = true;
	}
}
