using UnityEngine;

public class SplashLoader : MonoBehaviour {
	public GUITexture bg;
	
	// Use this for initialization
	void  Start (){
		// Stretches the background inset to cover the whole screen, in pixels.
		bg.pixelInset=new Rect(0f, 0f,Screen.width, Screen.height);
		// Menu saves the scene to play before it loads this one.
		Application.LoadLevel(PlayerPrefs.GetString("SceneName"));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
