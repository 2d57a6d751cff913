/*
 * Launches the ball from a swipe, but only while the Pause preference reads "false", with a capped
 * vertical drag, a heavier forward push and a launch sound. Hitting a Barrel, Cone or TV stores it
 * in CurrentHitObj, and after a short Invoke delay its child pieces are loosened so physics knocks
 * them apart. Every outcome, including the launch itself, schedules DestroyAndLoadBall, which
 * sends LoadBall to the KGameManager object for a new ball.
 */
using UnityEngine;

public class KBallManager : MonoBehaviour {
	GameObject GameM;
	float tileY;
	
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Vector2 lessSwipe;

	private int ballHitCount=0;

	/// <summary>
	/// Set by OnCollisionEnter and read by offRigidBody and SplitTV 0.1 seconds later, so a second
	/// target hit in between redirects both of them.
	/// </summary>
	private GameObject CurrentHitObj;
	private bool destroying=false;

	void Start(){
		
		GameM =GameObject.Find ("KGameManager");
		tileY=  GameObject.Find ("PosTileY").transform.position.y;
	}
	
	void Update () {
		// Compared as a string, so any stored value other than "false" stops swipe input.
		if(PlayerPrefs.GetString("Pause")=="false" ) {
			CheckSwipe ();
		}
		
		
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
			// Caps the upward drag at 520 pixels before Normalize, so the clamp shapes both the
			// side force and the upward force.
			if(currentSwipe.y>=520){
				currentSwipe.y=520;
			}



			float tempY = currentSwipe.y;
			currentSwipe.Normalize ();
			// Example: a drag of (60, 600) becomes (60, 520), with normalized x about 0.115. That
			// gives a side force of about 34, an upward force of 1000 × 520 / 750 ≈ 693 and a
			// forward push of 800.
			LaunchBall (currentSwipe.x * 300, 1000 * (tempY / 750), currentSwipe.x * 100, lessSwipe);
			Debug.Log (currentSwipe.y / 1000);
			
			Debug.Log (currentSwipe.y);
		}
	}
	void LaunchBall(float sideForce,float swipeForce, float xangle, Vector2 lessSwipe){
		
		if (ballHitCount==0) {
			AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Swipe"), GameObject.FindWithTag("MainCamera").transform.position);
			GetComponent<Rigidbody> ().AddRelativeForce(sideForce,swipeForce,800);
			// Schedules the next ball 2.5 seconds after launch even if nothing is hit; collision
			// delays add further calls, and each one sends its own LoadBall.
			Invoke("DestroyAndLoadBall",2.5f);
			
			ballHitCount=ballHitCount+1;
		}
		
		
		
	}
	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "Wall") {
			AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("NHit"), GameObject.FindWithTag("MainCamera").transform.position);

			Debug.Log("Loading");
			Invoke("DestroyAndLoadBall",1.9f);

		}

		if(col.gameObject.tag=="Tile"){
			Debug.Log ("Tile");
			Debug.Log(col.gameObject.GetComponent<Renderer>().material.name);
			if (col.gameObject.GetComponent<Renderer>().material.name == gameObject.GetComponent<Renderer>().material.name) {
				Destroy(col.gameObject);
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
		if(col.gameObject.tag=="Barrel"){
			AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Hit"), GameObject.FindWithTag("MainCamera").transform.position);
			// Delayed so that CurrentHitObj, assigned just below, is set before offRigidBody reads
			// it.
			Invoke("offRigidBody",0.1f);

			CurrentHitObj=col.gameObject;
			Invoke ("DestroyAndLoadBall", 1.8f);
			
		}
		if(col.gameObject.tag=="TV"){
			AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("GlassBreak"), GameObject.FindWithTag("MainCamera").transform.position);
			Debug.Log ("TV HIT");
			Invoke("SplitTV",0.1f);
			CurrentHitObj=col.gameObject;
			Invoke ("DestroyAndLoadBall", 1.8f);
		
		}
		if (col.gameObject.name=="case") {
			Debug.Log ("CASSSSSSSSSSSSSSSSSSSSSSSSSSS");
			AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Hit"), GameObject.FindWithTag("MainCamera").transform.position);
			// Gives the hit part its own Rigidbody so it falls free of its parent.
			col.gameObject.AddComponent<Rigidbody>();
			Invoke ("DestroyAndLoadBall", 1.8f);
		
		}
		if(col.gameObject.tag=="Cone"){
			AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Hit"), GameObject.FindWithTag("MainCamera").transform.position);
			Invoke("offRigidBody",0.1f);
			
			
			CurrentHitObj=col.gameObject;
			Invoke ("DestroyAndLoadBall", 1.8f);
			
		}



	}
	void SplitTV(){
		// Only a TV with a child named case is split; that child gets a new Rigidbody and starts
		// falling.
		if(CurrentHitObj.transform.FindChild("case")){
			Debug.Log("Are you Gots");
			
			CurrentHitObj.transform.FindChild("case").gameObject.AddComponent<Rigidbody>();
		}

	}
	void offRigidBody(){
		Debug.Log ("Are you Gots");
		Debug.Log ("Are you Gots");
		Debug.Log ("Are you Gots50");

		// Removing the Base1 child and making the cap child non-kinematic lets gravity and the hit
		// move the pieces apart.
		if(CurrentHitObj.transform.FindChild("Base1")){
			Debug.Log("Are you Gots");
			Destroy(CurrentHitObj.transform.FindChild("Base1").gameObject);
		

		}

		if(CurrentHitObj.transform.FindChild("cap")){
		CurrentHitObj.transform.FindChild("cap").GetComponent<Rigidbody>().isKinematic=false;
		}
		
	}
	void LoadRandomTile(Transform pos){

		GameObject g=  Instantiate(Resources.Load("Tile")) as GameObject;
		g.transform.position=new Vector3(pos.position.x,tileY,pos.position.z);
		g.transform.localScale=pos.localScale;
		g.name="TileGenerated";
		
		
	}
	
	void DestroyAndLoadBall(){
		Debug.Log ("Is Problem here");
		// Skips the message when no active object named KGameManager exists.
		if (GameObject.Find ("KGameManager")) {
			Debug.Log("Nothing Happening Here");
			GameM.SendMessage("LoadBall");
			destroying=false;
			
		}
		

		
	}
}
