/*
 * Draws the main menu on a 1024x768 design grid scaled to the screen. Its four bottom buttons open
 * the garage, the sound settings or an external page. On start it also keeps the screen awake and,
 * after a return from gameplay, asks the sound controller to switch to menu music.
 */
using UnityEngine;

public class MainMenuController_Script : MonoBehaviour 
{
	private float originalWidth= 1024;
	private float originalHeight = 768;
	private Vector3 scale;
	public GUISkin skin;
	
	public StartUpSoundController_Script startUpSoundController;
	
	/// <summary>
	/// Static, so it keeps its value across scene loads. Start clears it after use, so the music
	/// switch happens once per return.
	/// </summary>
	public static bool isFromGamePlay;
	
	public GUIStyle bgLayerStyle;
	public GUIStyle logoStyle;
	public GUIStyle playButtonSyle;
	public GUIStyle moreGamesButtonSyle;
	public GUIStyle settingsButtonSyle;
	public GUIStyle rateButtonSyle;
	
	public static int sleepTimeout;
	
	public GameObject showAds;
	
	// Use this for initialization
	void Start () 
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script)); 
		
		if(isFromGamePlay)
		{
			startUpSoundController.SendMessage("setMenuBGMusic");
			isFromGamePlay = false;
		}
		
		// NeverSleep stops the device from dimming or locking the screen while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public string rateurl;
	
	void OnGUI ()
	{	
		
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		
		var svMat = GUI.matrix; // save current matrix
		
		GUI.skin = skin;
		
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin.label.fontSize = 30;
		
		GUI.Box(new Rect(0 , 0 , originalWidth , originalHeight) , string.Empty , bgLayerStyle);
		GUI.Box(new Rect(360 , 60 , 569 , 132) , string.Empty , logoStyle);
		
		// Unlike the other screens, these buttons play no click sound.
		if(GUI.Button(new Rect(28 , 585 , 236 , 108), string.Empty,playButtonSyle))
		{ 
		   Application.LoadLevel("carGarageScene");
		}
		
		if(GUI.Button(new Rect(272 , 585 , 236 ,108), string.Empty,settingsButtonSyle))
		{  
		   Application.LoadLevel("settingsSoundMenu");
		}
		
		if(GUI.Button(new Rect(516, 585 , 236 , 108), string.Empty,moreGamesButtonSyle))
		{  
		   Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames&hl=en");
		}
		
		// rateurl is overwritten on every press, so any value set on the component is replaced.
		if(GUI.Button(new Rect(760 , 585 , 236 , 108), string.Empty,rateButtonSyle))
		{
		  rateurl = "market://search?q=com.example.racinggame";
		  Application.OpenURL(rateurl);
		}
		
		GUI.matrix = svMat; // restore matrix
	}
}
