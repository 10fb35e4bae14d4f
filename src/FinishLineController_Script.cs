using UnityEngine;

/// <summary>
/// Finish line of a race. Each car crossing it completes a lap; its second lap takes that car's
/// time, and the player's second lap ends the race. gameOver, also sent by Timer_Script when time
/// is up, shows the standings and unlocks the next level.
/// </summary>
public class FinishLineController_Script : MonoBehaviour 
{
	private float originalWidth = 1024;
	private float originalHeight = 768;
	private Vector3 scale;
	
	public GUISkin skin;
	public GUIStyle labelStyle;
	public GUIStyle mainMenuButtonSyle;
	
	private string[] standings;
	
	public StartUpSoundController_Script startUpSoundController;
	
	void Start () 
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.GetComponent(typeof(PlayerCar_Script)) != null)
		{
			carsController_Script.player_lapCount++;
			if(carsController_Script.player_lapCount == 2)
			{
				Timer_Script.player_Timer = Timer_Script.timer;
				gameOver();
			}
			return;
		}
		
		AI_Script enemy = (AI_Script)other.gameObject.GetComponent(typeof(AI_Script));
		if(enemy == null)
			return;
		
		switch (enemy.enemyNumber) 
		{
		case 1:
			if(++carsController_Script.enemy1_lapCount == 2) Timer_Script.enemy1_Timer = Timer_Script.timer;
			break;
		case 2:
			if(++carsController_Script.enemy2_lapCount == 2) Timer_Script.enemy2_Timer = Timer_Script.timer;
			break;
		case 3:
			if(++carsController_Script.enemy3_lapCount == 2) Timer_Script.enemy3_Timer = Timer_Script.timer;
			break;
		case 4:
			if(++carsController_Script.enemy4_lapCount == 2) Timer_Script.enemy4_Timer = Timer_Script.timer;
			break;
		case 5:
			if(++carsController_Script.enemy5_lapCount == 2) Timer_Script.enemy5_Timer = Timer_Script.timer;
			break;
		}
	}
	
	/// <summary>
	/// Turning the controls off also stops Timer_Script from sending this again.
	/// </summary>
	void gameOver ()
	{
		PlayerCar_Script.disableControls = true;
		
		Timer_Script.assignTimersToEachCar();
		Timer_Script.setPositionsAccordingToTime();
		
		standings = new string[6];
		int playerPlace = 0;
		for(int i = 0; i < 6; i++)
		{
			float time = (float)Timer_Script.timePositionArray[i];
			standings[i] = (i + 1) + ". " + Timer_Script.hashTemp[time] + "  " + Timer_Script.setTimeFormatforDisplay(time);
			if(playerPlace == 0 && time == Timer_Script.player_Timer)
				playerPlace = i + 1;
		}
		
		// The rules that LevelController_Script's popups state, for a player who crossed the line.
		int level = PlayerPrefs.GetInt("LevelNumer");
		if(carsController_Script.player_lapCount >= 2)
		{
			if(level == 1 && playerPlace <= 3)
				PlayerPrefs.SetInt("UnlockedLevel2", 1);
			if(level == 2 && playerPlace <= 2)
				PlayerPrefs.SetInt("UnlockedLevel3", 1);
			if(level == 3 && playerPlace == 1)
				PlayerPrefs.SetInt("UnlockedLevel4", 1);
		}
	}
	
	void OnGUI ()
	{
		if(standings == null)
			return;
		
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		
		var svMat = GUI.matrix; // save current matrix
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin = skin;
		
		for(int i = 0; i < 6; i++)
			GUI.Label(new Rect(362, 150 + i * 60, 300, 50), standings[i], labelStyle);
		
		// Back to the menu as the pause menu's Main Menu goes.
		if(GUI.Button(new Rect(394, 585, 236, 108), string.Empty, mainMenuButtonSyle))
		{
			MainMenuController_Script.isFromGamePlay = true;
			startUpSoundController.SendMessage("playButtonSound");
			Time.timeScale = 1;
			PlayerCar_Script.disableControls = false;
			Application.LoadLevel("mainMenuScene");
		}
		
		GUI.matrix = svMat; // restore matrix
	}
}
