/*
 * Shows the level select screen with four level buttons; levels 2 to 4 open only when their
 * UnlockedLevel key in PlayerPrefs holds 1. A chosen level's number goes to PlayerPrefs under
 * LevelNumer, and the loading scene starts, where LoadingScript reads it. A locked press opens one
 * of three popups with the unlock rule. While any popup is up, the level buttons are not drawn.
 */
using UnityEngine;

public class LevelController_Script : MonoBehaviour 
{
	private float originalWidth= 1024;
	private float originalHeight = 768;
	private Vector3 scale;
	
	public GUISkin skin;
	
	
	public Texture lockLevelTexture;
	
	public Texture popUpBGTexture;
	
	int level1_Race;
	int level2_Race;
	int level3_Race;
	int level4_Race;
	
	/// <summary>
	/// At most one is true, because they are set only by level buttons, and those are hidden while
	/// any popup shows.
	/// </summary>
	bool displayPopUp1;
	bool displayPopUp2;
	bool displayPopUp3;
	
	public GUIStyle bgLayerStyle;
	
	public GUIStyle labelStyle;
	
	public GUIStyle levelButtonsStyle01;
	public GUIStyle levelButtonsStyle02;
	public GUIStyle levelButtonsStyle03;
	public GUIStyle levelButtonsStyle04;
	
	public GUIStyle crossButtonStyle;
	public GUIStyle backButtonStyle;
	
	public StartUpSoundController_Script startUpSoundController;

	// Use this for initialization
	void Start () 
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script)); 
	
		// Missing unlock keys are created as 0, meaning locked. Existing ones are left alone, so
		// stored unlocks survive.
		if(PlayerPrefs.HasKey("UnlockedLevel2"))
		Debug.Log("hasKey");
		else
		PlayerPrefs.SetInt("UnlockedLevel2",0);
		
		if(PlayerPrefs.HasKey("UnlockedLevel3"))
		Debug.Log("hasKey");
		else
		PlayerPrefs.SetInt("UnlockedLevel3",0);
		
		if(PlayerPrefs.HasKey("UnlockedLevel4"))
		Debug.Log("hasKey");
		else
		PlayerPrefs.SetInt("UnlockedLevel4",0);
		
		displayPopUp1 = false;
		displayPopUp2 = false;
		displayPopUp3 = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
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
		
		// Drawn first across the whole design area, so buttons, locks and popups all layer above
		// it.
		GUI.Box(new Rect(0 , 0 , originalWidth , originalHeight) , string.Empty , bgLayerStyle);
		
		if(!displayPopUp1 && !displayPopUp2 && !displayPopUp3)
		{
			// Level 1 has no unlock check and always loads.
			if(GUI.Button(new Rect(129 , 150 , 340 , 186) , string.Empty,levelButtonsStyle01))
			{
				// The key name LevelNumer must match LoadingScript exactly, spelling included.
				PlayerPrefs.SetInt("LevelNumer", 1);
				
				Application.LoadLevel("loadingScene");
				
				startUpSoundController.SendMessage("playButtonSound");
			}
			if(GUI.Button(new Rect(553 , 150 , 340 , 186) , string.Empty,levelButtonsStyle02))
			{
				startUpSoundController.SendMessage("playButtonSound");
				
				// Only a stored 1 opens the level; any other value opens popup 1.
				if(PlayerPrefs.GetInt("UnlockedLevel2") == 1)
				{
					PlayerPrefs.SetInt("LevelNumer", 2);
				
					Application.LoadLevel("loadingScene");
				}
				else
				displayPopUp1 = true;
			}
			if(GUI.Button(new Rect(129 , 367 , 340 , 186) , string.Empty,levelButtonsStyle03))
			{
				startUpSoundController.SendMessage("playButtonSound");
				
				if(PlayerPrefs.GetInt("UnlockedLevel3") == 1)
				{
					PlayerPrefs.SetInt("LevelNumer", 3);
				
					Application.LoadLevel("loadingScene");
				}
				else
				displayPopUp2 = true;
			}
			if(GUI.Button(new Rect(554 , 367 , 340 , 186) , string.Empty,levelButtonsStyle04))
			{
				startUpSoundController.SendMessage("playButtonSound");
				
				if(PlayerPrefs.GetInt("UnlockedLevel4") == 1)
				{
					PlayerPrefs.SetInt("LevelNumer", 4);
					
					Application.LoadLevel("loadingScene");
				}
				else
				displayPopUp3 = true;
			}
		}
		
		// Back sits outside the popup check, so it works even while a popup is open.
		if(GUI.Button(new Rect(28 , 585 , 236 , 108), string.Empty,backButtonStyle))
		{ 
		 	startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("carGarageScene"); 
		}
		
		// Locks are drawn after the buttons over the same rects, so the padlock shows on top of
		// levels still at 0.
		if(PlayerPrefs.GetInt("UnlockedLevel2") == 0)
		GUI.DrawTexture(new Rect(553 , 150 , 340 , 186) , lockLevelTexture);
		
		if(PlayerPrefs.GetInt("UnlockedLevel3") == 0)
		GUI.DrawTexture(new Rect(129 , 367 , 340 , 186) , lockLevelTexture);
		
		if(PlayerPrefs.GetInt("UnlockedLevel4") == 0)
		GUI.DrawTexture(new Rect(554 , 367 , 340 , 186) , lockLevelTexture);
		
		// Each popup covers a full-width band from y 180 to 564 and closes only through its cross
		// button.
		if(displayPopUp1)
		{
			GUI.DrawTexture(new Rect(0 , 180 , originalWidth, 384) , popUpBGTexture);
			
			GUI.Label(new Rect(350, 340 , 300 , 500) , "To Unlock:\nCross Finish Line atleast 3rd in Level 1" ,labelStyle);
			
			if(GUI.Button(new Rect(795 , 265 , 68 , 68) , string.Empty , crossButtonStyle))
			{
				displayPopUp1 = false;
			}
		}
		
		if(displayPopUp2)
		{
			GUI.DrawTexture(new Rect(0 , 180 , originalWidth, 384) , popUpBGTexture);
			
			GUI.Label(new Rect(350, 340 , 300 , 500) , "To Unlock:\nCross Finish Line atleast 2nd in Level 2" ,labelStyle);
			
			if(GUI.Button(new Rect(795 , 265 , 68 , 68) , string.Empty , crossButtonStyle))
			{
				displayPopUp2 = false;
			}
		}
		
		if(displayPopUp3)
		{
			GUI.DrawTexture(new Rect(0 , 180 , originalWidth, 384) , popUpBGTexture);
			
			GUI.Label(new Rect(350, 340 , 300 , 500) , "To Unlock:\nCross Finish Line 1st in Level 3" ,labelStyle);
			
			if(GUI.Button(new Rect(795 , 265 , 68 , 68) , string.Empty , crossButtonStyle))
			{
				displayPopUp3 = false;
			}
		}
		GUI.matrix = svMat; // restore matrix
	}
}
