using UnityEngine;

public class Car2Activator : MonoBehaviour {

	public GameObject Car;

	// Use this for initialization
	void Start () {

		// The car stays hidden for one second of game time, then DummyCar shows it.
		Car.SetActive (false);

		Invoke ("DummyCar",1);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void DummyCar()
	{
		Car.SetActive (true);
	}
}
