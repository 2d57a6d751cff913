/*
 * Drives one thrown ball. A mouse press-and-release swipe, read only while the PlayerPrefs "Pause"
 * value is "false", launches the ball with forces scaled from the swipe. Collisions with a wall, a
 * normal hole or the target hole schedule DestroyAndLoadBalls, which sends LoadBall and
 * SpawnRandomly to the RollerGameManager object cached in Start. ballHitCount allows one launch
 * per instance, and hitcount limits the wall response to the first wall hit.
 */
using UnityEngine;

public class RollerBallManager : MonoBehaviour
{
	GameObject GameM;
	private float tileY;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Vector2 lessSwipe;
	private int ballHitCount;
	private int hitcount;
	private bool destroying;

	void Start ()
	{
		GameM = GameObject.Find ("RollerGameManager");
	}

	void Update ()
	{
		if (PlayerPrefs.GetString ("Pause") == "false") {
			CheckSwipe ();
		}
	}

	private void CheckSwipe ()
	{
		if (Input.GetMouseButtonDown (0)) {
			firstPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		}

		if (Input.GetMouseButtonUp (0)) {
			secondPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);

			currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			lessSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			Debug.Log (currentSwipe.y);

			float swipeY = currentSwipe.y;
			// The vertical drag in pixels is held within 320 to 580 before scaling, so a 900-pixel
			// drag gives 580 / 760 * 1000 ≈ 763 forward force.
			swipeY = ClampSwipeY (swipeY);

			// After normalizing, only the direction is left, so the side force stays within ±200,
			// and only upward drags launch the ball.
			currentSwipe.Normalize ();
			if (currentSwipe.y > 0) {
				LaunchBall (200f * currentSwipe.x, 1000f * (swipeY / 760f), currentSwipe.x * 100f, lessSwipe);
				gameObject.GetComponent<AudioSource> ().enabled = true;
			}
		}
	}

	private float ClampSwipeY (float swipeY)
	{
		if (swipeY < 320) {
			swipeY = 320f;
		}
		if (swipeY > 580) {
			swipeY = 580f;
		}

		return swipeY;
	}

	private void LaunchBall (float sideForce, float swipeForce, float xangle, Vector2 lessSwipe)
	{
		if (ballHitCount == 0) {
			transform.GetComponent<Rigidbody> ().AddRelativeForce (sideForce, 0f, swipeForce);
			// This reload runs five seconds after launch, whether or not a collision has already
			// scheduled one.
			Invoke ("DestroyAndLoadBalls", 5f);
			ballHitCount++;
		}
	}

	void OnCollisionEnter (Collision col)
	{

		if (col.gameObject.tag == "Wall" && hitcount == 0) {
			hitcount++;
			Debug.Log ("Hit Count Is" + hitcount);
			Debug.Log ("Loading");
			Debug.Log ("Loading");
			Debug.Log ("Loading");
			Invoke ("DestroyAndLoadBalls", 0.5f);
			if (GameObject.Find ("BonusRollerEffect(Clone)")) {
				Destroy (GameObject.Find ("BonusRollerEffect(Clone)"));
			}
			AudioSource.PlayClipAtPoint (Resources.Load ("NHit") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);

		}

		if (col.gameObject.tag == "NormalHol") {
			Debug.Log ("No Bonus");
			Invoke ("DestroyAndLoadBalls", 0.32f);
			if (GameObject.Find ("BonusRollerEffect(Clone)")) {
				Destroy (GameObject.Find ("BonusRollerEffect(Clone)"));
			}
			AudioSource.PlayClipAtPoint (Resources.Load ("NHit") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		}

		if (col.gameObject.tag == "TargetHol") {
			Debug.Log ("Yes Bonous");
			// While set, contacts with RBEffect objects destroy them after two seconds.
			// DestroyAndLoadBalls clears the flag.
			destroying = true;
			Invoke ("DestroyAndLoadBalls", 0.32f);
			GameM.SendMessage ("CheckLevelCompleted");
			AudioSource.PlayClipAtPoint (Resources.Load ("ShellHitAndFall") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);

		}

		if (col.gameObject.tag == "RBEffect" && destroying) {
			Destroy (col.gameObject, 2f);
		}



	}

	private void LoadRandomTile (Transform pos)
	{
		GameObject Tile = Instantiate (Resources.Load ("Tile")) as GameObject;
		// The tile takes x, z and scale from pos, but its height comes from tileY.
		Tile.transform.position = new Vector3 (pos.position.x, tileY, pos.position.z);
		Tile.transform.localScale = pos.localScale;
		Tile.name = "TileGenerated";
	}

	private void DestroyAndLoadBalls ()
	{
		Debug.Log ("Is Problem here");

		// Messages go out only while the manager object still exists in the scene. GameM itself
		// was found once in Start.
		if (GameObject.Find ("RollerGameManager")) {
			Debug.Log ("Nothing Happening Here");
			GameM.SendMessage ("LoadBall");
			GameM.SendMessage ("SpawnRandomly");
			destroying = false;
		}
	}

}
