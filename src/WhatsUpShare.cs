/*
 * Saves screenTexture as a PNG in the app's persistent data folder and shares it through Android.
 * Start writes one copy as soon as the object loads and, on a device, passes the current activity
 * to a static share method on a project Java class. ShareScreenshot, run as a coroutine, writes
 * another copy after the frame ends and starts an ACTION_SEND activity carrying the image, a text
 * and a subject.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class WhatsUpShare : MonoBehaviour {
	private bool isProcessing;
	private AndroidJavaClass shareClass;

	public GUIText getTexture;
	public Texture2D screenTexture;
	
	// Use this for initialization
	void Start () {
		// Keeps the text object alive across scene loads.
		DontDestroyOnLoad(getTexture.gameObject);

		Byte[] bytes = screenTexture.EncodeToPNG();
		// File names are timestamps to the second, so two saves within the same second overwrite
		// one file.
		string destination=Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss")+".png");
		File.WriteAllBytes(destination,bytes);

		// Android calls only work on a device, as in ShareScreenshot.
		if(!Application.isEditor)
		{
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" +destination);
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity =unity.GetStatic<AndroidJavaObject>("currentActivity");
			
			shareClass = new AndroidJavaClass("com.example.com.galrotor.sharefunda.MainActivity");
			shareClass.CallStatic ("ShareMeClick",currentActivity);
		}
		
	}
	void SpecialShare (){

	}

	public IEnumerator ShareScreenshot()
	{
		isProcessing = true;
		
		// wait for graphics to render
		yield return new WaitForEndOfFrame();
		
		byte[] dataToSave = screenTexture.EncodeToPNG();
		string destination= Path.Combine(Application.persistentDataPath,  System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss")+".png");
		Debug.Log (destination);
		File.WriteAllBytes(destination,dataToSave);
		if(!Application.isEditor)
		{
			// block to open the file and share it ------------START
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" +destination);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Play The Best Ball Game https://play.google.com/store/apps/details?id=com.galrotor.miniballfree");
			intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_SUBJECT"),"Play The Best Ball Game");
			
			// The image/png type decides which apps can receive the intent.
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity =unity.GetStatic<AndroidJavaObject>("currentActivity");
			
			// Launches the send intent from Unity's current activity, which only exists on the
			// device and not in the editor.
			currentActivity.Call("startActivity",intentObject);
		}
		
		isProcessing = false;
	}
}
