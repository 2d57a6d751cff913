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
		SetRandomRange ();
		Reset ();
		// A level starts unpaused, so the ball scripts read swipes, and scores from zero.
		PlayerPrefs.SetString("Pause","false");
		PlayerPrefs.SetInt("Score",0);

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
			Destroy (Player);
			LoadBallAndTile ();
			
		}
		
	}
	void Reset(){
		Player = Instantiate(Resources.Load("Ball")) as GameObject;
		ChooseRandom (Player);
		Player.name="Ball";
	}
	void LoadBallAndTile(){

		Player = Instantiate(Resources.Load("Ball")) as GameObject;
		ChooseRandom (Player);
		
		Player.name="Ball";

		// Recolours only the newest replacement tile. Renaming it to "Tile" stops it from being
		// picked again.
		if(GameObject.Find("TileGenerated")){
			GameObject generatedTile =  GameObject.Find("TileGenerated");
			ChooseRandom(generatedTile);
			generatedTile.name="Tile";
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
	/// <summary>
	/// Sent when a target falls or the ball finds the target hole. Once no Barrel, Cone or TV is
	/// left, the timer stops, the scores are added and the next level of the mode is unlocked.
	/// </summary>
	void CheckLevelCompleted(){
		if (GameObject.FindWithTag("Barrel") || GameObject.FindWithTag("Cone") || GameObject.FindWithTag("TV")) {
			return;
		}
		TimeManager.instance.gameObject.SendMessage("TimerFalse");
		TimeManager.instance.gameObject.SendMessage("GetT");
		PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("Score") + PlayerPrefs.GetInt("TimeBonus"));
		string unlockKey = PlayerPrefs.GetString("Mode") == "RollerBall" ? "TotalLevelUnlockR" : "TotalLevelUnlockK";
		if (PlayerPrefs.GetInt(unlockKey) < PlayerPrefs.GetInt("Level") + 1) {
			PlayerPrefs.SetInt(unlockKey,PlayerPrefs.GetInt("Level") + 1);
		}
		Application.LoadLevel("LevelResult");
	}
	void ShowHint() {
		
	}

}
