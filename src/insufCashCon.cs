/*
 * Each time the object is enabled, its image starts at MyColor2 and its alpha fades toward zero;
 * the object then deactivates itself after 2.5 seconds.
 */
using UnityEngine;

public class insufCashCon : MonoBehaviour {
	public UnityEngine.UI.Image MyImage;
	public Color MyColor,MyColor2;

	void OnEnable()
	{
		CancelInvoke ();
		MyColor = MyColor2;
		Invoke ("DisableMe", 2.5f);
	}

	void Update () {
		MyColor.a = Mathf.Lerp (MyColor.a, 0, Time.deltaTime * 1.25f);
		MyImage.color = MyColor;
	}

	void DisableMe()
	{
		this.gameObject.SetActive (false);
	}

	void OnDisable()
	{
		CancelInvoke ();
		MyColor = MyColor2;
	}
}
