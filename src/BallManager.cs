/*
 * Turns one mouse or touch swipe into a single push on the ball's Rigidbody, then reacts to what
 * the ball hits. A press stores the start point, and the release measures the drag, which
 * LaunchBall turns into force. A Wall or a wrongly colored Tile schedules DestroyAndLoadBall,
 * which asks the GameManager object for a fresh ball. A Tile whose material matches the ball is
 * replaced by a new tile at the height of the PosTileY marker.
 */
using UnityEngine;

public class BallManager : MonoBehaviour {
	GameObject GameM;
	float tileY;

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Vector2 lessSwipe;

	/// <summary>
	/// Counts launches so that LaunchBall applies force only once; each new ball instance starts
	/// again at zero.
	/// </summary>
	private int ballHitCount=0;

	void Start(){
		GameM =GameObject.Find ("GameManager");
		tileY=GameObject.Find ("PosTileY").transform.position.y;
	}

	void Update () {
		CheckSwipe ();
	}
	void CheckSwipe(){

		if (Input.GetMouseButtonDown (0)) {
			//save began touch 2d point

			firstPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);

			Debug.Log (firstPressPos);
		}
		if (Input.GetMouseButtonUp (0)) {
			//save ended touch 2d point
			secondPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);

			//create vector from the two points
			currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			lessSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			//normalize the 2d vector
			Debug.Log (currentSwipe.y);
			// Kept before Normalize, which rescales the vector to length one, so the upward force
			// uses the raw pixel drag.
			float tempY = currentSwipe.y;
			currentSwipe.Normalize ();
			// Example: a drag of (60, 480) pixels normalizes x to about 0.124, giving a side force
			// of about 50, an upward force of 480 and a fixed forward push of 500.
			LaunchBall (currentSwipe.x * 400, 1000 * (tempY / 1000), currentSwipe.x * 100, lessSwipe);
			Debug.Log (currentSwipe.y / 1000);

			Debug.Log (currentSwipe.y);
		}
	}
	void LaunchBall(float sideForce,float swipeForce, float xangle, Vector2 lessSwipe){

		if (ballHitCount==0) {
			GetComponent<Rigidbody> ().AddRelativeForce(sideForce,swipeForce,500);

			ballHitCount=ballHitCount+1;
		}



		}
	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "Wall") {
			Debug.Log("Loading");
			Invoke("DestroyAndLoadBall",0.5f);
		}
		if(col.gameObject.tag=="Tile"){
			Debug.Log ("Tile");
			Debug.Log(col.gameObject.GetComponent<Renderer>().material.name);
			if (col.gameObject.GetComponent<Renderer>().material.name == gameObject.GetComponent<Renderer>().material.name) {
				Destroy(col.gameObject);
				// The tile's transform can still be read here because Destroy only takes effect at
				// the end of the frame.
				LoadRandomTile(col.gameObject.transform);
				Invoke("DestroyAndLoadBall",0.2f);
				GameObject g=Instantiate(Resources.Load("MatchEffect")) as GameObject;
				g.transform.position=transform.position;
				g.transform.localScale =col.gameObject.transform.localScale;
				
			}
			else{
				GameObject g=Instantiate(Resources.Load("ChocoEffect")) as GameObject;
				g.transform.position=transform.position;
				g.transform.localScale =col.gameObject.transform.localScale;
				Destroy(g,1.2f);
				Invoke("DestroyAndLoadBall",0.5f);
				
			}
		}
		
		
	}
	void LoadRandomTile(Transform pos){
		GameObject g=  Instantiate(Resources.Load("Tile")) as GameObject;
		g.transform.position=new Vector3(pos.position.x,tileY,pos.position.z);
		g.transform.localScale=pos.localScale;
		g.name="TileGenerated";
	

	}
	
	void DestroyAndLoadBall(){
		GameM.SendMessage("LoadBall");
		
	}
}
