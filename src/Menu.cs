/*
 * Drives a main menu of GUITextures through three screens named in the string menuType: "Home",
 * "Mode" and "Level". Start scales each texture to the screen and plays the home intro, and Update
 * polls ButtonClick, which tests clicks against button rects and the current menuType. A screen
 * change runs a DeTween method at once and invokes the next Tween method by name after a short
 * delay, and the Tween methods set menuType. Choices go into PlayerPrefs, and a level click loads
 * the "Loading" scene.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

public class Menu : MonoBehaviour {
	public GUITexture bg;
	public GUITexture miniBallGui;
	public GUITexture freeGui;
	public GUITexture mirrorGui;
	public GUITexture ballGui;
	public GUITexture playGui;
	public GUITexture soundOn;
	public GUITexture leadGui;
	public GUITexture achGui;
	public GUITexture moregameGui;
	/// <summary>
	/// Set only when an object named AdController exists at Start; otherwise it stays null.
	/// </summary>
	private GameObject adController;
	public GUITexture modeK;
	public GUITexture modeR;
	public GUITexture selectMGui;
	public GUITexture backGui;
		
	public GUITexture[] level;
	public GUITexture selectlevel;
	public GUITexture backLevel;
	
	/// <summary>
	/// Play reacts only in "Home", the mode and mode-back buttons only in "Mode", and the level and
	/// level-back buttons only in "Level".
	/// </summary>
	private string menuType;
	public Texture lockGui;
	/// <summary>
	/// Each level button's texture as set in the scene, captured in Start before any lock is
	/// applied, so the lock checks can restore a level's own image after lockGui replaced it.
	/// </summary>
	private Texture[] levelTexture;
	
	/// <summary>
	/// Sizes passed to GuiTextureSizer are pixels on this reference page and are scaled to the real
	/// screen.
	/// </summary>
	private float buildTexPageWidth = 800f;		//Change to your build texture page width
	private float buildTexPageHeight = 1280f;	//Change to your build texture page height
		
	// Use this for initialization
	void Start () {

			FindAdController();
			levelTexture = level.Select(l => l.texture).ToArray();
			GuiTextureSizer(miniBallGui, 362f, 96f);
			GuiTextureSizer(freeGui, 61f, 25f);
			GuiTextureSizer(mirrorGui, 524f, 778f);
			GuiTextureSizer(ballGui, 242f, 189f);
			GuiTextureSizer(playGui, 196f, 198f);
			GuiTextureSizer(soundOn, 183f, 119f);
			GuiTextureSizer(leadGui, 128f, 183f);
			GuiTextureSizer(achGui, 118f, 153f);
			GuiTextureSizer(moregameGui, 118f, 194f);
			
			bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
			TweenMenu();
			SetModeTexture();
			SetLevelTexture();
			
			
	}
	
	private void FindAdController () {
		if (GameObject.Find("AdController")) {
			adController = GameObject.Find("AdController");
		}
	}
	
	private void SetModeTexture() {
		GuiTextureSizer(modeK, 361, 486);
		GuiTextureSizer(modeR, 361, 486);
		GuiTextureSizer(selectMGui,511,83);
		GuiTextureSizer(backGui,118,119);
		// level[0] is sized here too, though the fade and click loops start at index 1.
		for (int i=0; i<level.Length;i++) {
			GuiTextureSizer(level[i],160,208);
		}
	}
	
	private void SetLevelTexture() {
		GuiTextureSizer(backLevel,118,119);
		GuiTextureSizer(selectlevel,508,83);
	}
	
	private void TweenMenu () {
		// Set at once, so Play reacts before the intro ends. Staggered delays reveal ball and
		// mirror at 1.5 s, the mini ball at 2.5 s, the free label at 3.0 s and Play at 3.2 s,
		// while the bottom buttons spring in over 5 s.
		menuType = "Home";
		iTween.ScaleTo(ballGui.gameObject, iTween.Hash("x", 0, "y",0,"time",0.1, "delay", 1.5 , "easetype", "easeOutSine"));
		iTween.FadeTo(ballGui.gameObject, iTween.Hash("alpha", 1,"time",0.1, "delay", 1.5 , "easetype", "easeOutSine"));
		
		iTween.ScaleTo(mirrorGui.gameObject, iTween.Hash("x", 0, "y",0,"time",0.3, "delay", 1.5 , "easetype", "easeOutQuint"));
		iTween.FadeTo(mirrorGui.gameObject, iTween.Hash("alpha", 1,"time",0.1, "delay", 1.5 , "easetype", "easeOutQuint"));
		
		iTween.ScaleTo(miniBallGui.gameObject, iTween.Hash("x", 0, "y",0,"time",0.25, "delay", 2.5 , "easetype", "easeOutSine"));
		iTween.FadeTo(miniBallGui.gameObject, iTween.Hash("alpha", 1,"time",0.25, "delay", 2.5 , "easetype", "easeOutSine"));
		
		iTween.FadeTo(freeGui.gameObject, iTween.Hash("alpha",1,"time",0.25, "delay", 3.0 , "easetype", "easeOutSine"));
		
		iTween.ScaleTo(playGui.gameObject, iTween.Hash("x",0,"y",0,"time",0.3, "delay", 3.2,"easetype","easeOutSine"));
		iTween.FadeTo(playGui.gameObject, iTween.Hash("alpha",1,"time",0.3, "delay", 3.2,"easetype","easeOutSine"));
		
		iTween.MoveTo(leadGui.gameObject,iTween.Hash("y",0.03,"time", 5, "delay", 0.35 ,"easetype","spring"));
		iTween.MoveTo(achGui.gameObject,iTween.Hash("y",0.03,"time", 5, "delay", 0.35 ,"easetype","spring"));
		iTween.MoveTo(soundOn.gameObject,iTween.Hash("y",0.03,"time", 5, "delay", 0.35 ,"easetype","spring"));
		iTween.MoveTo(moregameGui.gameObject,iTween.Hash("y",0.74,"time", 5, "delay", 0.35 ,"easetype","spring"));
		
	}
	
	/// <summary>
	/// Does not change menuType, so it stays "Home" until TweenMode runs.
	/// </summary>
	private void DeTweenMenu() {
		iTween.ScaleTo(ballGui.gameObject, iTween.Hash("x", 1, "y",  0.5,"time",0.1, "delay", 0.5 , "easetype", "easeOutSine"));
		iTween.FadeTo(ballGui.gameObject, iTween.Hash("alpha", 0.05,"time",0.1, "delay", 0.5 , "easetype", "easeOutSine"));
		
		iTween.ScaleTo(mirrorGui.gameObject, iTween.Hash("x", -0.7, "y", -0.7,"time",0.1, "delay", 0.1 , "easetype", "easeOutQuint"));
		iTween.FadeTo(mirrorGui.gameObject, iTween.Hash("alpha", 0,"time",0.1, "delay", 0.1 , "easetype", "easeOutQuint"));
		
		iTween.ScaleTo(miniBallGui.gameObject, iTween.Hash("x", 0.4, "y",  0.2,"time",0.1, "delay", 0.1 , "easetype", "easeOutSine"));
		iTween.FadeTo(miniBallGui.gameObject, iTween.Hash("alpha", 0,"time",0.1, "delay", 0.2 , "easetype", "easeOutSine"));
		
		iTween.FadeTo(freeGui.gameObject, iTween.Hash("alpha", 0,"time",0.1, "delay", 0.2 , "easetype", "easeOutSine"));
		
		iTween.ScaleTo(playGui.gameObject, iTween.Hash("x", 0.6, "y", 0.4,"time",0.1, "delay", 0.2 , "easetype", "easeOutSine"));
		iTween.FadeTo(playGui.gameObject, iTween.Hash("alpha", 0,"time",0.1, "delay", 0.2 , "easetype", "easeOutSine"));
		
	}
	
	private void TweenMode () {
		menuType= "Mode";
		AudioSource.PlayClipAtPoint(Resources.Load("Swipe") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
		
		// Positions are in viewport units, so 0.81 or 0.04 is on screen, while DeTweenMode's 1.5
		// and -1 park the buttons past the right and left edges.
		iTween.MoveTo(backGui.gameObject,iTween.Hash("x",0.81,"time",0.2,"delay",0.35,"easetype","easeInSine"));
		iTween.MoveTo(modeK.gameObject,iTween.Hash("x",0.52,"time",0.2,"delay",0.35,"easetype","easeInSine"));
		iTween.MoveTo(modeR.gameObject,iTween.Hash("x",0.04,"time",0.2,"delay",0.35,"easetype","easeInSine"));
		iTween.MoveTo(selectMGui.gameObject,iTween.Hash("y",0.73,"time",0.2,"delay",0.35,"easetype","easeInSine"));
	}
	
	private void DeTweenMode () {
		AudioSource.PlayClipAtPoint(Resources.Load("Swipe") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
		
		iTween.MoveTo(backGui.gameObject,iTween.Hash("x",1.5,"time",0.2,"delay",0.35,"easetype","easeInSine"));
		iTween.MoveTo(modeK.gameObject,iTween.Hash("x",1.5,"time",0.2,"delay",0.35,"easetype","easeInSine"));
		iTween.MoveTo(modeR.gameObject,iTween.Hash("x",-1,"time",0.2,"delay",0.35,"easetype","easeInSine"));
		iTween.MoveTo(selectMGui.gameObject,iTween.Hash("y",1.5,"time",0.2,"delay",0.35,"easetype","easeInSine"));
	}
	
	private void TweenLevel () {
		
		iTween.MoveTo(backLevel.gameObject,iTween.Hash("x",0.81,"time", 0.2, "delay", 0.35 ,"easetype","easeInSine"));
		// The sound button drops below the screen while levels show; DeTweenLevel springs it back
		// to 0.03.
		iTween.MoveTo(soundOn.gameObject,iTween.Hash("y",-0.5,"time", 0.2, "delay", 0.1 ,"easetype","easeInSine"));
		menuType = "Level";
		
		iTween.MoveTo(selectlevel.gameObject,iTween.Hash("y",0.744f,"time", 0.2, "delay", 0.35 ,"easetype","easeInSine"));
		// Only alpha changes here; which buttons look locked was set by a CheckLock method before
		// this runs.
		for (int i=1; i< level.Length; i++) {
			iTween.FadeTo(level[i].gameObject,iTween.Hash("alpha",1,"time", 0.1, "delay", 0.2 ,"easetype","easeOutSine"));
		}
		
		
	}
	
	private void DeTweenLevel () {
		
		// The level buttons stop reacting at once; the mode buttons stay off screen until TweenMode.
		menuType = "Mode";
		iTween.MoveTo(backLevel.gameObject,iTween.Hash("x",1.5,"time", 0.2, "delay", 0.35 ,"easetype","easeInSine"));
		iTween.MoveTo(selectlevel.gameObject,iTween.Hash("y",1.5,"time", 0.2, "delay", 0.35 ,"easetype","easeInSine"));
		iTween.MoveTo(soundOn.gameObject,iTween.Hash("y",0.03,"time", 3, "delay", 0.35 ,"easetype","spring"));
		
		for (int i=1; i< level.Length; i++) {
			iTween.FadeTo(level[i].gameObject,iTween.Hash("alpha",0,"time", 0.1, "delay", 0.2 ,"easetype","easeOutSine"));
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
		// Clicks are ignored while an object named MoreGameP or LoginObj exists.
		if (GameObject.Find("MoreGameP") == null && GameObject.Find("LoginObj") == null) {
			ButtonClick();
		}
	}
	
	private void ButtonClick () {
				
		if (playGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
			if (menuType == "Home") {
				
				Debug.Log ("Play By Me");
				AudioSource.PlayClipAtPoint(Resources.Load("ButtonClick") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				DeTweenMenu();
				// Invoke calls by method name, so renaming TweenMode breaks this call without a
				// compile error.
				Invoke("TweenMode",0.52f);
			}
		}
		
		// MrK
		if (modeK.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && menuType=="Mode") {
			
			// menuType stays "Mode" until TweenLevel runs 0.5 s later; the lock check sets the
			// level textures before they fade in.
			PlayerPrefs.SetString("Mode","KnockDown");
			DeTweenMode();
			CheckLockForModeK();
			
			Invoke("TweenLevel",0.5f);
			
			
		}
		
		// MrR
		if (modeR.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && menuType=="Mode") {

			DeTweenMode();
			CheckLockForModeR();
			Invoke("TweenLevel",0.5f);
			PlayerPrefs.SetString("Mode","RollerBall");
			
		}
		
		
		
		// level back
		
		if (backLevel.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && menuType=="Level") {
			DeTweenLevel();
			AudioSource.PlayClipAtPoint(Resources.Load("ButtonClick") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
			Invoke("TweenMode",0.52f);
			
		}
		
		// Mode back
		if (backGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && menuType=="Mode") {
			DeTweenMode();
			// TweenMenu resets menuType to "Home" and replays the intro with its full delays.
			Invoke("TweenMenu",0.52f);
			AudioSource.PlayClipAtPoint(Resources.Load("ButtonClick") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
			
		}
		
		
		// Leaderboard and achievements react on every screen, only while
		// MoreGameAction.ismoreGameShowing is false, and look up AdController by name on each
		// click.
		if (leadGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)&&
			MoreGameAction.ismoreGameShowing == false) {
			GameObject.Find("AdController").SendMessage("ShowLeaderBoard");
		}
		
		if (achGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)&&
			MoreGameAction.ismoreGameShowing == false) {
			GameObject.Find("AdController").SendMessage("ShowAchievement");
		}

		// Works on every screen and sends OpenMoreGame only when an object named MoreGame is
		// found.
		if (moregameGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
			if (GameObject.Find("MoreGame")) {
				GameObject.Find("MoreGame").SendMessage("OpenMoreGame");

			}
		}
		// select level
		for (int i=1;i<level.Length;i++) {
			// A button counts as locked when its texture name equals lockGui's name. Example: with
			// button 3 unlocked, a click stores Level 3 and loads 0.2 s later; a locked button
			// only plays the "lock" clip.
			if (level[i].GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && menuType=="Level"
				&&  level[i].texture.name != lockGui.name ) {
				
				PlayerPrefs.SetInt("Level", i);
				Invoke("LoadLevelDependOnMode",0.2f);
				AudioSource.PlayClipAtPoint(Resources.Load("ButtonClick") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				Debug.Log(i);
				
			}
			if (level[i].GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && menuType=="Level"
				&&  level[i].texture.name == lockGui.name ) {
				AudioSource.PlayClipAtPoint(Resources.Load("lock") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
			}
				
	
		}
		
	}
	
	private void LoadLevelDependOnMode () {
		// Records in SceneName which game scene follows the Loading scene; any Mode value other
		// than these two loads nothing.
		switch(PlayerPrefs.GetString("Mode")) {
			case "KnockDown":
					Application.LoadLevel("Loading");
					PlayerPrefs.SetString("SceneName","KInGame");
					break;
			
			case "RollerBall":
					PlayerPrefs.SetString("SceneName","RollerBallInGame");
					Application.LoadLevel("Loading");
					break;
		}
	}
	
	private void CheckLockForModeR() {
		// A stored 0, which is also what a missing key returns, becomes 1, so level 1 is always
		// open.
		if (PlayerPrefs.GetInt("TotalLevelUnlockR") == 0) {
			PlayerPrefs.SetInt("TotalLevelUnlockR",1);
		}
		
		// Example: a count of 3 gives lvl 4, so buttons 1 to 3 get their own textures and 4 onward
		// get lockGui; the i<level.Length bound keeps a large count in range.
		int lvl = PlayerPrefs.GetInt("TotalLevelUnlockR") + 1;	// add 1 because array starts at 0
		// Unlocked levels get their own texture back, so locks from the other mode do not stay.
		for (int i=1;i<lvl && i<level.Length;i++ ) {
			level[i].texture = levelTexture[i];
		}
		for (int i=lvl;i<level.Length;i++ ) {
			Debug.Log (i);
			level[i].texture = lockGui;
		}
	}
	
	/// <summary>
	/// Same rule as CheckLockForModeR but reading TotalLevelUnlockK, so each mode keeps its own
	/// progress.
	/// </summary>
	private void CheckLockForModeK() {
		if (PlayerPrefs.GetInt("TotalLevelUnlockK") == 0) {
			PlayerPrefs.SetInt("TotalLevelUnlockK",1);
		}
		
		int lvl = PlayerPrefs.GetInt("TotalLevelUnlockK") + 1;	// add 1 because array starts at 0
		for (int i=1;i<lvl && i<level.Length;i++ ) {
			level[i].texture = levelTexture[i];
		}
		for (int i=lvl;i<level.Length;i++ ) {
			Debug.Log (i);
			level[i].texture = lockGui;
		}
	}
	
	
	/// <summary>
	/// On a 400 by 640 screen, 362 by 96 becomes 181 by 48. The inset starts at 0,0, so placement
	/// is left to the transform.
	/// </summary>
	void GuiTextureSizer (GUITexture guiTexture, float textureWidth, float textureHeight) {	
		guiTexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth/buildTexPageWidth),
									 Screen.height * (textureHeight/buildTexPageHeight)); 
	}	
}
