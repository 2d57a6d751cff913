/*
 * Signs the player in to Google Play Games and reports a stored score and achievements through
 * Unity's Social API. Start activates PlayGamesPlatform as Social.Active, which the cast in
 * ShowLeaderBoard relies on. When the LevelResult scene loads while the player is signed in,
 * UnlockAchievement runs after 1.2 s and SubmitScore after 1.8 s. Both read their values from
 * PlayerPrefs, so those keys must be saved before that scene loads.
 */
using UnityEngine;
using GooglePlayGames;
public class JGameService : MonoBehaviour {
	public static JGameService instance;
	public string LB_1 = "YOUR_LEADERBOARD_ID";
	public string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";



	public static bool isSignG=false;


	public void  SignIn()
	{
		Social.localUser.Authenticate((bool success) => {
			if(success == true)
			{

			}
			else
			{
			}
		});
	}




	void Start () 
	{		
		instance=this;
		
		
		PlayGamesPlatform.DebugLogEnabled = true;
		
		PlayGamesPlatform.Activate();
	}
	
	void Update () {
		
	}

	
	void OnDisable()
	{} 
	
	public void ShowAchievement()
	{	
		Social.localUser.Authenticate((bool success) => {
			if(success == true)
			{
				
			}
			else
			{
			}
		});
		
		// Authenticate reports through a callback, so this check can run before the sign-in above
		// finishes; if the player is not yet signed in, another sign-in is started and no UI is
		// shown on this call.
		if(Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			Social.localUser.Authenticate((bool success) => {
				if(success == true)
				{
					
				}
				else
				{
				}
			});
			
		}
	}
	
	public void ShowLeaderBoard()
	{
		
		Social.localUser.Authenticate((bool success) => {
			if(success == true)
			{
				
			}
			else
			{
			}
		});
		
		if(Social.localUser.authenticated)
		{
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LB_1);
		}
		else
		{
			Social.localUser.Authenticate((bool success) => {
				if(success == true)
				{
					
				}
				else
				{
				}
			});
		}
	}

	
	public void SubmitScore()
	{

		Social.localUser.Authenticate((bool success) => {
			if(success == true)
			{
				
			}
			else
			{
			}
		});
		
		// Submits the TotalScore key, which GetInt reads as 0 if it was never saved.
		Social.ReportScore(PlayerPrefs.GetInt("TotalScore"), LB_1, (bool success) => {
			if (success) {
			} else {
			}
		});
	}
	
	public void UnlockAchievement()
	{
		// Each achievement is reported as fully complete (100.0) whenever its condition holds, so
		// calling this again repeats earlier reports; e.g. Level 5 in RollerBall mode reports both
		// ACH_1 and ACH_2.
		if((PlayerPrefs.GetInt("Level")>=1)&&(PlayerPrefs.GetString("Mode")=="RollerBall"))
		{
			Social.ReportProgress(ACH_1, 100.0, (bool success) => {
				if (success) {
					
				} else {
					
				}
			});
		}
		
		if((PlayerPrefs.GetInt("Level")>=5)&&(PlayerPrefs.GetString("Mode")=="RollerBall"))
		{
			Social.ReportProgress(ACH_2, 100.0, (bool success) => {
				if (success) {
					
				} else {
					
				}
			});
		}
		
		
		if((PlayerPrefs.GetInt("Level")>=3)&&(PlayerPrefs.GetString("Mode")=="KnockDown"))
		{
			Social.ReportProgress(ACH_3, 100.0, (bool success) => {
				if (success) {
					
				} else {
					
				}
			});
		}
		
		
		if(PlayerPrefs.GetInt("TotalLevelUnlockR")>=10 && PlayerPrefs.GetInt("TotalLevelUnlockK")>=10)
		{
			Social.ReportProgress(ACH_4, 100.0, (bool success) => {
				if (success) {
					
				} else {
					
				}
			});
		}
		
		if(PlayerPrefs.GetInt("TotalScore")>=10000)
		{
			Social.ReportProgress(ACH_5, 100.0, (bool success) => {
				if (success) {
					
				} else {
					
				}
			});
		}
		
	}

	void OnLevelWasLoaded(int level)
	{

		if(Social.localUser.authenticated)
		{
			switch (Application.loadedLevelName) 
			{
			
			case "LevelResult":
				Invoke("UnlockAchievement",1.2f);
				Invoke("SubmitScore",1.8f);
				
				break;

			}
		}
		else
		{

		}
	}
}
