/*
 * Turns horizontal drags of the first touch into rotation about the Y axis. Began stores the start
 * point; during Moved, once the drag from that point is longer than swape_distt, the object turns
 * and the start point moves to the current position. SwipeMsg holds the last direction, and OnGUI
 * draws it.
 */
using UnityEngine;

public class TouchCode : MonoBehaviour {

	//Swap Distance

	public float swape_distt;

	private Vector2 start_point;
	private Vector2 end_point;

	private Vector2 current_swipe_dir;

	private string SwipeMsg = " ";

	void Start () {}
	
	// Update is called once per frame
	void Update () {

		if (Input.touches.Length > 0) {

			Touch myTouch = Input.GetTouch(0);

		if (myTouch.phase == TouchPhase.Began) {
				start_point = new Vector2(myTouch.position.x,myTouch.position.y); 	
				}

		if (myTouch.phase == TouchPhase.Moved) {

				print("Delta pos : " +(int)myTouch.deltaPosition.magnitude);

				end_point = new Vector2(myTouch.position.x,myTouch.position.y); 	
			//Did Touch Moved//
				
				//1) Calcuate Direction		
				current_swipe_dir = end_point - start_point;
		
				// Full 2D distance is measured, so a mostly vertical drag also passes; only the x
				// comparison then picks a direction, and equal x turns nothing.
				if(current_swipe_dir.magnitude > swape_distt){	

				if(end_point.x > start_point.x){
					//Right Move
					start_point = end_point;
					SwipeMsg = "RIGHT";
					print("RIGHT");
					// The turn scales with this frame's movement: a 4-pixel delta rotates by -20
					// degrees for a right drag, or +20 for a left one.
					transform.Rotate(0f,-5f*myTouch.deltaPosition.magnitude,0f);
				}
				else if(end_point.x < start_point.x){
					//Left Move
					start_point = end_point;
						SwipeMsg = "LEFT";
						print("LEFT");
					transform.Rotate(0f,5f*myTouch.deltaPosition.magnitude,0f);
				}

				}

				}

		if (myTouch.phase == TouchPhase.Stationary) {
						//Touch was on same place!
				}

		if (myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled) {
					SwipeMsg = "No Touch !";
		}
		

		}
	}

	//some Demo Methods

	 void move_left(){
	
		SwipeMsg = "LEFT";
		print("LEFT");
	}
	
	 void move_right(){

		SwipeMsg = "RIGHT";
		print("RIGHT");
	}

	void OnGUI(){
		GUI.Label (new Rect ((Screen.width * 0.5f), (Screen.height * 0.3f), 200f, 40f), SwipeMsg);
	}
}
