/*
 * Keeps a GUITexture button and the global AudioListener volume in step with the "Sound"
 * preference. That preference is set to "On" the first time the script runs, and a click inside
 * the texture's screen rectangle flips it.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {
	public Texture onTexture;
	public Texture OffTexture;

	void Awake () {
		FirstTimeSoundOn ();
		CheckSound ();
	}
	void Start () {
	
	}

	void Update () {
		if (transform.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
			SwitchSound();
		}
	}

	private void FirstTimeSoundOn()
	{
		// The marker key makes sure the default is written only once, so later Awake calls keep
		// the stored choice.
		if(PlayerPrefs.GetInt("OneTimeSoundCheck")==0)
		{
			Debug.Log("SoundOn");
			PlayerPrefs.SetString("Sound","On");
			PlayerPrefs.SetInt("OneTimeSoundCheck",1);
			AudioListener.volume = 1;
		}
	}

	private void CheckSound()
	{
		// Any value other than "On", including a missing key, counts as muted.
		if (PlayerPrefs.GetString ("Sound") != "On") {
			AudioListener.volume = 0;
			transform.GetComponent<GUITexture>().texture=OffTexture;
		}

		else {
			AudioListener.volume = 1;
			transform.GetComponent<GUITexture>().texture=onTexture;
		}
	}

	private void SwitchSound()
	{
		if (PlayerPrefs.GetString ("Sound") != "On") {
			transform.GetComponent<GUITexture>().texture=onTexture;
			Debug.Log("On");
			PlayerPrefs.SetString("Sound","On");
			AudioListener.volume = 1;
		}

		else {
			AudioListener.volume = 0;
			transform.GetComponent<GUITexture>().texture=OffTexture;

			PlayerPrefs.SetString("Sound","Off");
			Debug.Log("Off");
		}

	}










}
