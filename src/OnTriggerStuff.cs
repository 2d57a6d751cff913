using UnityEngine;

/// <summary>
/// Removes this object as soon as the ball touches it.
/// </summary>
public class OnTriggerStuff : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.name == "Ball") {
			Destroy(gameObject);
		}
	}
}
