/*
 * Shows a pause button during play and, once paused, a full-screen menu with resume, restart and
 * main-menu buttons, laid out in a 1024x768 reference space that is scaled to the real screen. The
 * static paused flag is shared with other scripts. Pressing pause sets it, mutes the game volumes
 * and disables car controls. While paused, each OnGUI pass freezes time, requests an interstitial
 * once per pause and acts on whichever button was pressed. Restart stores gameRestarted=1 in
 * PlayerPrefs, so Start in the reloaded scene creates the interstitial object and clears the key.
 */
using UnityEngine;

[System.Serializable]
public class PauseController_Script : MonoBehaviour
{
	/// <summary>
	/// Reference layout size: every Rect below is given in this space, not in screen pixels.
	/// </summary>
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	
	public GUISkin skin;
	[System.NonSerialized]
	public static bool paused;
	public bool resumed;
	public bool restarted;
	public bool called_mainMenu;

	public StartUpSoundController_Script startUpSoundController;

	public GUIStyle pauseButtonStyle;
	public GUIStyle bgLayerStyle;
	public GUIStyle resumeButtonSyle;
	public GUIStyle replayGamesButtonSyle;
	public GUIStyle mainMenuButtonSyle;

	public Texture pauseTexture;
	public GameObject showAds;
	/// <summary>
	/// 1 means the interstitial has not been requested yet for this pause; showad sets it to 0 and
	/// each menu choice sets it back to 1.
	/// </summary>
	public int flag;


	// Use this for initialization
	public virtual void  Start ()
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType (typeof(StartUpSoundController_Script));
		
		paused = false;
		flag = 1;
		// The key is cleared right away, so the ad object is created only on the first Start after
		// a restart.
		if (PlayerPrefs.GetInt ("gameRestarted") == 1) {
			GameObject interstitialObject = new GameObject("AdmobMIRETRA_Interstitial");
			interstitialObject.AddComponent("AdmobMIRETRA_Interstitial");

			PlayerPrefs.SetInt("gameRestarted",0);
		}

	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
	
	}

	public virtual void  OnGUI ()
	{


		// Scaling is non-uniform: a 1920x1080 screen gives x = 1.875 and y = 1.40625.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		
		// Restored at the end so the scaling does not affect later GUI drawing.
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		GUI.skin = skin;
		
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale); 
		GUI.skin.button.fontSize = 20;

		if (paused) {
			if(flag == 1)showad();


		

			// Set on every paused pass; each exit path sets it back to 1.
			Time.timeScale = 0;

			//Back ground box draw
			GUI.Box (new Rect (0, 0, originalWidth, originalHeight), string.Empty, bgLayerStyle);
		
			//Pause text draw
			GUI.DrawTexture (new Rect (650, 90, 272, 30), pauseTexture);
		
		
			//Resume Button 
			if (GUI.Button (new Rect (28, 585, 236, 108), string.Empty, resumeButtonSyle)) {
				resumed = true;
			}
			//Replay Games Button 
			if (GUI.Button (new Rect (394, 585, 236, 108), string.Empty, replayGamesButtonSyle)) {
				restarted = true;
			}
		
			//MainMenu Button
			if (GUI.Button (new Rect (760, 585, 236, 108), string.Empty, mainMenuButtonSyle)) {
				called_mainMenu = true;
			
			}
			//Selection result 
			if (resumed) {
				startUpSoundController.SendMessage ("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				resumed = false;
				paused = false;
				Destroy(GameObject.Find("heyZapp"));
				
				//game sound
			SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
			SoundController_Script.LVolume = 0;
				flag = 1;
			}
			if (restarted) {
				startUpSoundController.SendMessage ("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				// The level loads after this call returns, so the flag resets below still run.
				Application.LoadLevel ("loadingScene");
				restarted = false;

				PlayerPrefs.SetInt("gameRestarted",1);
				//ad

				paused = false;
				//game sound
			SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
			SoundController_Script.LVolume = 0;
				flag = 1;
			}
			if (called_mainMenu) {
				MainMenuController_Script.isFromGamePlay = true;
				startUpSoundController.SendMessage ("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				Application.LoadLevel ("mainMenuScene");
				called_mainMenu = false;

				paused = false;
				//game sound
			SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
			SoundController_Script.LVolume = 0;
				flag = 1;
			}
		} else if (!PlayerCar_Script.disableControls)
		{
			if (GUI.Button (new Rect (960, 245, 56, 64), string.Empty, pauseButtonStyle)) {
				//game sound
			SoundController_Script.EVolume = 0;
			SoundController_Script.LVolume = 0;
				startUpSoundController.SendMessage ("playButtonSound");
				paused = true;
				PlayerCar_Script.disableControls = true;
			}
		}

		GUI.matrix = svMat; // restore matrix

	}

	public virtual void  showad ()
	{
		flag = 0;
		// Looked up by name on every call.
		showAds = GameObject.Find ("intersiional");
		showAds.SendMessage ("ShowInterstitial");

	}
	
}
