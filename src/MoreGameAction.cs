/*
 * Runs a cross-promotion panel and an exit-confirm page built from GUITextures. Start downloads an
 * XML list of six games, builds each game's store link into gameUrl[1..6] and starts one image
 * download per slot Moregame[0..5]. About two seconds later it sizes and places the slots by the
 * count read from the XML. Update copies the sixth slot over any slot whose app id equals packId,
 * then polls clicks every frame. The Escape key hides the panel and shows the exit page, whose
 * buttons quit, rate this app or open the first listed game.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Xml;

public class MoreGameAction : MonoBehaviour
{
	/// <summary>
	/// Slot i pairs with gameUrl[i + 1]; gameUrl[0] is never set, so link indices run one ahead of
	/// slot indices.
	/// </summary>
	public GUITexture[] Moregame = new GUITexture[8];
	private string[] mgName = new string[6];
	private string[] appId = new string[6];
	private XmlNode[] node = new XmlNode[6];
	private string[] gameUrl = new string[7];
	
	private string mgName1;
	private string mgName2;	
	private string mgName3;
	private string mgName4;
	private string mgName5;	
	private string mgName6;	
	
	private string appId1;
	private string appId2;
	private string appId3;
	private string appId4;
	private string appId5;
	private string appId6;
	private string noOfMg;
	
	private XmlNode node1;
	private XmlNode node2;
	private XmlNode node3;
	private XmlNode node4;
	private XmlNode node5;
	private XmlNode node6;
	private XmlNode node7;
	/// <summary>
	/// Store id of this app: a listed game with the same appId has its slot replaced by the sixth
	/// game, and the exit page's rate button opens the link built from it.
	/// </summary>
	public string packId;

	private GameObject appTexture1;
	private GameObject appTexture2;
	private GameObject appTexture3;
	private GameObject appTexture4;
	private GameObject appTexture5;
	private GameObject appTexture6;
	private int arrayI;
	
	private string comMarketLink= "market://details?id=com.galrotor.";
	private string comImageLink = "https://sites.google.com/a/quavilia.com/quavilia/allurl-mg/";
	
	/// <summary>
	/// Reference page size the artwork was drawn for; GuiTextureSizer scales pixel sizes by the
	/// ratio of the screen to this size.
	/// </summary>
	private float buildTexPageWidth=800.0f;
	private float buildTexPageHeight=1280.0f;
	
	public GameObject MoreGameP;
	public GameObject CommonOBj;
	
	public GUITexture bgMoreGame;
	public GUITexture titleMoreGame;
	public GUITexture closeMoregame;
	public GUITexture moregameJoystic;
	public GUITexture wifiNoTconnectGui;
	private int currentMoreGame;
	
	public GUITexture yesGui;
	public GUITexture noGui;
	public GUITexture areYouSure;
	public GUITexture strip;
	public GUITexture exitMoreGame;
	public GUITexture rateBtn;
	public GUITexture rateText;
	public GUITexture playNowText;
	public GUITexture bgExit;
	public GameObject ExitPage;
	/// <summary>
	/// Set true when the panel or the exit page opens, and set back to false by MoreGameFalse 0.8 s
	/// after the close or "no" button is pressed.
	/// </summary>
	public static bool ismoreGameShowing;
	

	/// <summary>
	/// Records whether the XML download succeeded; ShowExitPage uses it to show or hide the promo
	/// image and the play-now text.
	/// </summary>
	bool isInterNetOn;
	
	/// <summary>
	/// Backgrounds are stretched to the full screen size read here, while the other textures are
	/// scaled through GuiTextureSizer.
	/// </summary>
	void Awake ()
	{		
		SetExitPage();
		bgMoreGame.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		GuiTextureSizer(closeMoregame,72.0f,72.0f);
		GuiTextureSizer(titleMoreGame,309.0f,35.0f);		
		GuiTextureSizer(moregameJoystic,98.0f,61.0f);
	}
	
	/// <summary>
	/// Set by CheckSameId during Start in slot order, so if several ids match packId, the last
	/// match wins.
	/// </summary>
	private int sameIdNo=5;
	IEnumerator Start ()
	{
		DontDestroyOnLoad(gameObject);
		string url = "https://sites.google.com/a/quavilia.com/quavilia/allurl-mg/mg.xml";
		WWW www = new WWW (url);
		yield return www;
		// Parsing runs only after a download without error; if the XML lacks any of the mg1 to mg6
		// or miniballfree elements or their attributes, a null node or attribute throws and the
		// coroutine stops partway.
		if(www.error == null)
		{
			
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, the parser does not fetch external resources referenced by the
			// downloaded text.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(www.text);
			node1 = xmlDoc .SelectNodes ("GameName/mg1")[0];
			mgName1	= node1.Attributes.GetNamedItem("appName").Value;
			appId1	= node1.Attributes.GetNamedItem("appId").Value;
			
			node2 = xmlDoc .SelectNodes ("GameName/mg2")[0];
			mgName2	= node2.Attributes.GetNamedItem("appName").Value;
			appId2	= node2.Attributes.GetNamedItem("appId").Value;
			
			node3 = xmlDoc .SelectNodes ("GameName/mg3")[0];
			mgName3	= node3.Attributes.GetNamedItem("appName").Value;
			appId3	= node3.Attributes.GetNamedItem("appId").Value;
			
			node4 = xmlDoc .SelectNodes ("GameName/mg4")[0];
			mgName4	= node4.Attributes.GetNamedItem("appName").Value;
			appId4	= node4.Attributes.GetNamedItem("appId").Value;
			
			node5 = xmlDoc .SelectNodes ("GameName/mg5")[0];
			mgName5	= node5.Attributes.GetNamedItem("appName").Value;
			appId5	= node5.Attributes.GetNamedItem("appId").Value;
			
			node6 =  xmlDoc .SelectNodes ("GameName/mg6")[0];
			mgName6	= node6.Attributes.GetNamedItem("appName").Value;
			appId6	= node6.Attributes.GetNamedItem("appId").Value;
			
			node7 =  xmlDoc .SelectNodes ("GameName/miniballfree")[0];
			noOfMg	= node7.Attributes.GetNamedItem("noOfMg").Value;
			// The noOfMg count picks the layout case in SetMoreGameTexture and SetMoreGameTexPos;
			// a value outside 1 to 5 leaves the slots at their default size and place, and a value
			// that isn't a number throws.
			currentMoreGame=int.Parse(noOfMg);

			// Links start at index 1, e.g. appId3 goes to gameUrl[3], which slot Moregame[2]
			// opens.
			gameUrl[1]=comMarketLink+appId1;
			gameUrl[2]=comMarketLink+appId2;
			gameUrl[3]=comMarketLink+appId3;
			gameUrl[4]=comMarketLink+appId4;
			gameUrl[5]=comMarketLink+appId5;
			gameUrl[6]=comMarketLink+appId6;
			
			
			// The image downloads run side by side, and each slot gets its texture when its own
			// download finishes, which can be after the two-second layout pass.
			StartCoroutine (LoadTexture (Moregame[0].gameObject,comImageLink+appId1+".jpg"));
			CheckSameId(appId1,0);
			
			
			StartCoroutine (LoadTexture (Moregame[1].gameObject,comImageLink+appId2+".jpg"));
			CheckSameId(appId2,1);
			
			StartCoroutine (LoadTexture (Moregame[2].gameObject,comImageLink+appId3+".jpg"));
			CheckSameId(appId3,2);
			
			StartCoroutine (LoadTexture (Moregame[3].gameObject,comImageLink+appId4+".jpg"));
			CheckSameId(appId4,3);
			
			StartCoroutine (LoadTexture (Moregame[4].gameObject,comImageLink+appId5+".jpg"));
			CheckSameId(appId5,4);

			StartCoroutine (LoadTexture (Moregame[5].gameObject,comImageLink+appId6+".jpg"));
			CheckSameId(appId6,5);
			// This coroutine and the two Invokes below all fire after about two seconds; repeated
			// calls to SetMoreGameTexPos set the same positions each time.
			StartCoroutine(AssignTextureToMoreGame());	
			
			Invoke("SetMoreGameTexture",2);		
			Invoke("SetMoreGameTexPos",2);
			isInterNetOn=true;
		}
		else
		{
			isInterNetOn=false;
			// The no-connection texture stays on, because SetMoreGameTexture, which turns it off,
			// is scheduled only on success.
			wifiNoTconnectGui.enabled=true;
			
		}
	}
	
	void CheckSameId(string id,int val)
	{
		if(id==packId)
		{
			sameIdNo=val;
		}
	}
	
	/// <summary>
	/// On failure the slot keeps its current texture and only a log line is written.
	/// </summary>
	private IEnumerator LoadTexture(GameObject slot, string imglink) {
		WWW www = new WWW (imglink);
		yield return www;
		if (www.error == null) {
			DontDestroyOnLoad (slot);
			slot.GetComponent<GUITexture>().texture= www.texture;					
		}
		else {
			Debug.Log("Failed To Load");
		}

		
	}
	/// <summary>
	/// Waits the same two seconds as the Invokes in Start before placing the slots.
	/// </summary>
	private IEnumerator AssignTextureToMoreGame()
	{
		yield return new WaitForSeconds(2f);
		SetMoreGameTexPos();
		SetMoreGameTexPos();
	}



	void Update ()
	{
		// Keeps the slot that points at this game showing the sixth game's image and link;
		// sameIdNo stays 5 when no id matches, so no slot is overwritten.
		if(Moregame[sameIdNo].texture!=Moregame[5].texture)
		{
			// e.g. if packId matches appId2, sameIdNo is 1, so slot 1 shows slot 5's image and
			// gameUrl[2] becomes gameUrl[6].
			Moregame[sameIdNo].texture=Moregame[5].texture;
			gameUrl[sameIdNo+1]=gameUrl[6];
			
		}
		ButtonClick();
		
	}
	
	void ButtonClick()
	{
		// Only the six slots that have a game link react; Moregame's last two have none.
		for(int i=0;i<gameUrl.Length-1;i++)
		{
			
			// A press counts only on the frame the mouse button goes down, inside the slot's
			// screen rect, and while the panel is active in the hierarchy.
			if (Moregame[i].GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && MoreGameP.activeInHierarchy) 
			{
				Application.OpenURL(gameUrl[i+1]);
				
			}
		}
		
		if(closeMoregame.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && MoreGameP.activeInHierarchy)
		{
			MoreGameP.SetActive(false);
			AudioSource.PlayClipAtPoint(Resources.Load("ButtonClick") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
			Invoke("MoreGameFalse",0.8f);
		}
		// GetKey is true on every frame that Escape is held, so these steps repeat while the key
		// is down; the exit page shows slot 0's image as its promo.
		if (Input.GetKey(KeyCode.Escape)) 
		{

			MoreGameP.SetActive(false);
			exitMoreGame.texture=Moregame[0].texture;
			ShowExitPage();
		}

		if(yesGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && ExitPage.activeInHierarchy)
		{
			Application.Quit();
			AudioSource.PlayClipAtPoint(Resources.Load("ButtonClick") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
		}
		if(noGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && ExitPage.activeInHierarchy)
		{
			ExitPage.SetActive(false);
			Invoke("MoreGameFalse",0.8f);
			AudioSource.PlayClipAtPoint(Resources.Load("ButtonClick") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
		}
		if(rateBtn.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && ExitPage.activeInHierarchy)
		{
			// Rate opens this app's own page built from packId, while play-now and the promo image
			// both open gameUrl[1], the first listed game, whose image comes from slot 0.
			Application.OpenURL(comMarketLink+packId);
		}
		if(playNowText.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && ExitPage.activeInHierarchy)
		{
			Application.OpenURL(gameUrl[1]);
		}
		
		if(exitMoreGame.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && ExitPage.activeInHierarchy)
		{
			Application.OpenURL(gameUrl[1]);
		}
	}
	
	void MoreGameFalse()
	{
		ismoreGameShowing=false;
	}
	
	/// <summary>
	/// Converts a size in reference pixels to screen pixels: e.g. 72 by 72 on a 400 by 640 screen
	/// gives 400*(72/800)=36 wide and 640*(72/1280)=36 high, with the rect's corner at the
	/// texture's position.
	/// </summary>
	void GuiTextureSizer(GUITexture guiTexture,float textureWidth,float textureHeight)
	{
		guiTexture.pixelInset=new Rect(0,0 ,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
	
	/// <summary>
	/// Sets the showing flag and activates the panel only when the panel is not already active, so
	/// repeated calls change nothing.
	/// </summary>
	void OpenMoreGame ()
	{
		if(!MoreGameP.activeInHierarchy)
		{
			ismoreGameShowing=true;
			MoreGameP.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Moves CommonOBj to the origin when the Exit key in PlayerPrefs holds the string "true", and
	/// 50 units up otherwise, which includes the case where the key is missing.
	/// </summary>
	void SetCommonStuffPos()
	{
		if(PlayerPrefs.GetString("Exit")=="true")
		{
			CommonOBj.transform.position=new Vector3(0.0f,0.0f,0.0f);
		}
		else
		{
			CommonOBj.transform.position=new Vector3(0.0f,50.0f,0.0f);
		}
		
	}
	
	/// <summary>
	/// For each count, slots from that count up to index 4 are turned off and the rest are sized;
	/// e.g. 3 sizes slot 0 at 400 and slots 1 and 2 at 300 reference pixels, then hides slots 3 and
	/// 4. Slot 5 is never hidden or resized here.
	/// </summary>
	void SetMoreGameTexture ()
	{
		wifiNoTconnectGui.enabled=false;
		GuiTextureSizer(wifiNoTconnectGui,426,363);
		switch (currentMoreGame) 
		{
		case 1:
			GuiTextureSizer(Moregame[0],512,512);
			for(int i = 1; i < 5; i++)
			{
				Moregame[i].gameObject.SetActive(false);
			}
			break;
		case 2:
			GuiTextureSizer(Moregame[0],400,400);
			GuiTextureSizer(Moregame[1],400,400);
			for(int i = 2; i < 5; i++)
			{
				Moregame[i].gameObject.SetActive(false);
			}
			break;
		case 3:
			GuiTextureSizer(Moregame[0],400,400);
			GuiTextureSizer(Moregame[1],300,300);
			GuiTextureSizer(Moregame[2],300,300);
			for(int i = 3; i < 5; i++)
			{
				Moregame[i].gameObject.SetActive(false);
			}
			break;
		case 4:
			GuiTextureSizer(Moregame[0],300,300);
			GuiTextureSizer(Moregame[1],300,300);
			GuiTextureSizer(Moregame[2],300,300);
			GuiTextureSizer(Moregame[3],300,300);
			for(int i = 4; i < 5; i++)
			{
				Moregame[i].gameObject.SetActive(false);
			}
			break;
		case 5:
			GuiTextureSizer(Moregame[0],320,320);
			for(int i = 1; i < 5; i++)
			{
				GuiTextureSizer(Moregame[i],200,200);
			}
			break;
			
		}
	}
	
	/// <summary>
	/// GUITexture positions are screen fractions from 0 to 1 in x and y, with z ordering the draw;
	/// pixelInset then sizes the texture from that point.
	/// </summary>
	void SetMoreGameTexPos ()
	{
		switch (currentMoreGame) 
		{
		case 1:
			Moregame[0].transform.position=new Vector3(0.185f,0.45f,32.0f);
			break;
		case 2:
			Moregame[0].transform.position=new Vector3(0.26f,0.55f,32.0f);
			Moregame[1].transform.position=new Vector3(0.26f,0.16f,32.0f);
			break;
		case 3:
			Moregame[0].transform.position=new Vector3(0.26f,0.55f,32.0f);
			Moregame[1].transform.position=new Vector3(0.1f,0.2f,32.0f);
			Moregame[2].transform.position=new Vector3(0.54f,0.2f,32.0f);
			break;
		case 4:
			Moregame[0].transform.position=new Vector3(0.1f,0.55f,32.0f);
			Moregame[1].transform.position=new Vector3(0.55f,0.55f,32.0f);
			Moregame[2].transform.position=new Vector3(0.1f,0.2f,32.0f);
			Moregame[3].transform.position=new Vector3(0.55f,0.2f,32.0f);
			break;
		case 5:
			Moregame[0].transform.position=new Vector3(0.3f,0.6f,32.0f);
			Moregame[1].transform.position=new Vector3(0.14f,0.38f,32.0f);
			Moregame[2].transform.position=new Vector3(0.6f,0.38f,32.0f);
			Moregame[3].transform.position=new Vector3(0.14f,0.17f,32.0f);
			Moregame[4].transform.position=new Vector3(0.6f,0.17f,32.0f);
			break;
		}
	}
	
	void SetExitPage ()
	{
		GuiTextureSizer(yesGui,169,80);
		GuiTextureSizer(noGui,161,84);
		GuiTextureSizer(areYouSure,493,388);
		GuiTextureSizer(strip,800,104);
		GuiTextureSizer(exitMoreGame,400,400);
		GuiTextureSizer(rateBtn,84,83);
		GuiTextureSizer(rateText,532,31);
		GuiTextureSizer(playNowText,284,54);
		GuiTextureSizer(wifiNoTconnectGui,426,363);
		bgExit.pixelInset=new Rect(0,0,Screen.width,Screen.height);
	}
	
	/// <summary>
	/// Sets the shared showing flag before opening the page, then shows the promo image and the
	/// play-now text only if the XML download succeeded.
	/// </summary>
	void ShowExitPage ()
	{

		ismoreGameShowing=true;
		ExitPage.SetActive(true);
		if(!isInterNetOn)
		{
			exitMoreGame.gameObject.SetActive(false);
			playNowText.gameObject.SetActive(false);
		}
		else
		{
			exitMoreGame.gameObject.SetActive(true);
			playNowText.gameObject.SetActive(true);
		}
		
		
	}
	
}
