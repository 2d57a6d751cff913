using UnityEngine;

public class GameManager : MonoBehaviour {
	GameObject Player;
	public Material[] color;
	public int level;
	/// <summary>
	/// Random.Range on ints excludes the maximum, so N picks indices 0..N-1. Levels 8 and 9 need at
	/// least 7 materials in color.
	/// </summary>
	private int maxRangeLength=2;

		
	void Start () 
	{
		// Reset runs before SetRandomRange, so the first ball always picks from two colours.
		Reset ();
		SetRandomRange ();

		GameObject[] allobj = GameObject.FindObjectsOfType<GameObject> ();
		foreach (var item in allobj) {

		}

	}
	void Update () 
	{

	}
	void LoadBall(){
		Debug.Log (GameObject.Find("Ball"));
		if (GameObject.Find("Ball") == null) {
			Debug.Log ("Ball Loaded");
						LoadBallAndTile ();
				} 
		else {
			Destroy (Player.gameObject);
			LoadBallAndTile ();
			
		}
		
	}
	void Reset(){
		Player = Instantiate(Resources.Load("Ball")) as GameObject;
		ChooseRandom (Player);
		Player.gameObject.name="Ball";
	}
	void LoadBallAndTile(){

		Player = Instantiate(Resources.Load("Ball")) as GameObject;
		ChooseRandom (Player);
		
		Player.gameObject.name="Ball";

		// Recolours only the newest replacement tile. Renaming it to "Tile" stops it from being
		// picked again.
		if(GameObject.Find("TileGenerated")){
			GameObject Tile2 =  GameObject.Find("TileGenerated");
			ChooseRandom(Tile2);
			Tile2.gameObject.name="Tile";
		}
		
	}
	void ChooseRandom(GameObject Obj){
		Obj.GetComponent<Renderer> ().material = color [Random.Range (0, maxRangeLength)];
		Debug.Log (maxRangeLength);
		Debug.Log(Obj.GetComponent<Renderer> ().material.name);
	}
	void SetRandomRange(){
		switch (level) {
			
		case 1:
			maxRangeLength=2;
			break;
		case 2:
			maxRangeLength=3;
			break;
		case 3:
			maxRangeLength=4;
			break;
		case 4:
			maxRangeLength=4;
			break;
		case 5:
			maxRangeLength=5;
			break;
		case 6:
			maxRangeLength=5;
			break;
		case 7:
			maxRangeLength=6;
			break;
		case 8:
			maxRangeLength=7;
			break;
		case 9:
			maxRangeLength=7;
			break;
		// Levels outside 1–9 keep the current value.
		default:break;}

	}
	void ShowHint() {
		
	}

}
