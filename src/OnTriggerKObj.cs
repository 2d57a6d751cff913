/*
 * Counts knock-down hits: Start zeroes KTarget and Score, and each trigger with a Barrel, Cone or
 * TV adds one target and 10 points, then asks KGameManager to check completion.
 */
using UnityEngine;

public class OnTriggerKObj : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("KTarget",0);
		PlayerPrefs.SetInt("Score",0);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Barrel" || col.gameObject.tag == "Cone" || col.gameObject.tag == "TV") {
			AudioSource.PlayClipAtPoint(Resources.Load("Hit") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
			PlayerPrefs.SetInt("KTarget",PlayerPrefs.GetInt("KTarget") + 1);
			PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score") + 10);
			
			// Retagging stops the same object from counting twice; above level 6 it is also
			// destroyed after 0.9 s.
			col.gameObject.tag = "useTag";
			Debug.Log (PlayerPrefs.GetInt("KTarget"));
			GameObject.Find("KGameManager").SendMessage("CheckLevelCompleted");
			
			if (PlayerPrefs.GetInt("Level") > 6) {
				Destroy(col.gameObject,0.9f);
			}
		}
	}
}
