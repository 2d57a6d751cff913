/*
 * Counts elapsed play time in OnGUI and formats it as a minutes:seconds string. GetT saves that
 * string to the PlayerPrefs "Time" value, together with a bonus tier from SetBonus. The static
 * fields expose this state to other scripts. IncreaseTime adds ten seconds, TimerFalse stops
 * counting for good, and counting pauses while "HelpShowing" is "true".
 */
using UnityEngine;


public class TimeManager : MonoBehaviour {

	public static TimeManager instance;
	public GUISkin TimeSkin;
	GUIStyle myStyle = new GUIStyle();
	public static bool isnotReset = true;
	/// <summary>
	/// The 60 set here is replaced by 0 when Start calls ResetTimer.
	/// </summary>
	public static float guiTime = 60.0f, startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	int displaySeconds, displayMinutes;
	int countDownSeconds;
	public static string text;
	Font myFont;
	bool start;
	float timePos = 0;
	bool timerfalse=false;
	GameObject GameM;

	void Start () {
		PlayerPrefs.SetInt("TimeBonus",0);
		instance = this;
		ResetTimer ();
		ControlFontSize(TimeSkin);
		 
	}
	void GetT(){
		Debug.Log(GetTime());

		PlayerPrefs.SetString("Time",GetTime());
		SetBonus();
		Debug.Log(PlayerPrefs.GetString("Time"));	

	}
	private void SetBonus(){
		// Lower elapsed time earns more: 15 gives 1000, 35 gives 250; anything over 60 gives 50.
		if(guiTime <= 20)
			PlayerPrefs.SetInt("TimeBonus",1000);
		else if(guiTime <=30)
			PlayerPrefs.SetInt("TimeBonus",500);
		else if(guiTime <=40)
			PlayerPrefs.SetInt("TimeBonus",250);
		else if(guiTime <=60)
			PlayerPrefs.SetInt ("TimeBonus",120);
		else
			PlayerPrefs.SetInt ("TimeBonus",50);
	}


	void Update () {
	
		}
		

	public static void ResetTimer(){
		startTime = Time.time;
		guiTime = 0f;
	}

	void IncreaseTime(){
		guiTime += 10;
	}
	public string GetTime(){
		return text;
	}

	public float GetTimeFloat(){
		return guiTime;
	}

	void TimerFalse(){
		timerfalse = true;
	}


	void OnGUI () {
		GUI.skin = TimeSkin;
		if (!timerfalse && PlayerPrefs.GetString ("HelpShowing") != "true") {
			// OnGUI runs for each GUI event, so the clock counts a frame only on its repaint.
			if (Event.current.type == EventType.Repaint)
				guiTime += Time.deltaTime;
			// countDownSeconds keeps its default 0, so restSeconds is the elapsed time negated,
			// and Abs below makes it positive again. For example, guiTime 75.3 gives -75.3, which
			// rounds up to -75 and is shown as 01:15.
			restSeconds = countDownSeconds - guiTime;
			if (restSeconds == 60) {
				print ("One Minute Left");
			}
			if (restSeconds <= 0) {
			}
			roundedRestSeconds = Mathf.CeilToInt (restSeconds);
			displaySeconds = Mathf.Abs (roundedRestSeconds % 60);
			displayMinutes = Mathf.Abs (roundedRestSeconds / 60);		
			GUI.color = Color.white;
			text = string.Format("{0:00}:{1:00}", displayMinutes,  displaySeconds); // seconds with a minimum amount of two 00
		}
		
	} 
	void ControlFontSize(GUISkin gSkin){

		
		if( Screen.width > 1024 )
		{
			// Both branches set the same size, width / 48, so a 1920-pixel-wide screen gives 40.
			gSkin.label.fontSize = Screen.width/48;
			gSkin.box.fontSize = Screen.width/48;
		}else{
			gSkin.label.fontSize = Screen.width/48;
			gSkin.box.fontSize = Screen.width/48;
		}
	}
}
