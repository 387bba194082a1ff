using UnityEngine;

public class LerpChecker : MonoBehaviour {

	float tempp;

	// Use this for initialization
	void Start () {
	
		tempp = 0.0f;

	}
	
	// Update is called once per frame
	void Update () {

		// Adds about 10 × deltaTime per frame, roughly 10 per second.
		tempp = Mathf.Lerp (tempp, tempp + 10f, Time.deltaTime * 1f);
		print ("tempp : " + tempp);

	}
}
