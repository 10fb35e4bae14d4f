/*
 * Runs the pre-race countdown and the race clock, and draws both with immediate-mode GUI scaled
 * from a 1024x768 layout. Update lowers countDown until OnGUI sees it fall below 1 and sets the
 * static startRace flag; from then on Update adds frame time to timer instead. When the formatted
 * race time reaches five minutes, OnGUI stores it in player_Timer and sends gameOver to the finish
 * line controller. The static timers, hashTemp and timePositionArray are shared with other
 * scripts: assignTimersToEachCar fills in AI finish times from their checkpoint counts, and
 * setPositionsAccordingToTime links each time to a driver name and sorts the times.
 */
using UnityEngine;
using UnityScript.Lang;
using System;
using System.Collections;
using Boo.Lang;

[Serializable]
public class Timer_Script : MonoBehaviour
{
	private float originalWidth;
	private float originalHeight;
	private Vector3 scale;
	public GUISkin skin;
	[NonSerialized]
	public static int displayMinutes;
	[NonSerialized]
	public static int displaySeconds;
	[NonSerialized]
	public static int displayFractionSeconds;
	[NonSerialized]
	public static string timerText;
	[NonSerialized]
	public static float timer;
	public string countDownText;
	public float countDown;
	[NonSerialized]
	public static float player_Timer;
	[NonSerialized]
	public static float enemy1_Timer;
	[NonSerialized]
	public static float enemy2_Timer;
	[NonSerialized]
	public static float enemy3_Timer;
	[NonSerialized]
	public static float enemy4_Timer;
	[NonSerialized]
	public static float enemy5_Timer;
	public GUIStyle timerStyle;
	[NonSerialized]
	public static bool startRace;
	public FinishLineController_Script FinishLineController;

	[NonSerialized]
	public static Hashtable hashTemp = new Hashtable();

	[NonSerialized]
	public static UnityScript.Lang.Array timePositionArray = new UnityScript.Lang.Array();

	public Timer_Script()
	{
		originalWidth = 1024f;
		originalHeight = 768f;
	}

	public virtual void Start()
	{
		// Static fields keep their values across scene loads, so every race resets them here.
		hashTemp.Clear();
		timer = 0;
		player_Timer = 0;
		enemy1_Timer = 0;
		enemy2_Timer = 0;
		enemy3_Timer = 0;
		enemy4_Timer = 0;
		enemy5_Timer = 0;
		// Starting at 4 makes the label show 03, 02 and 01 before GO appears.
		countDown = 4f;
		Time.timeScale = 1;
		FinishLineController = (FinishLineController_Script)UnityEngine.Object.FindObjectOfType(typeof(FinishLineController_Script));
		startRace = false;
	}

	public virtual void Update()
	{
		// Exactly one of the two clocks advances each frame, and startRace is only set by OnGUI,
		// so the countdown runs until the GUI has shown it below 1.
		if (startRace)
			timer += Time.deltaTime;
		else
			countDown -= Time.deltaTime;
	}
	
	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); // substitute matrix - only scale is altered from standard

		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		GUI.skin.label.fontSize = 40;
		
		// countDown 3.5 gives 3, shown as "03"; values below 1 take the GO branch instead.
		displaySeconds = (int)(countDown % 60);
		if (PlayerCar_Script.disableControls == false)
		{
		if (countDown < 1)
		{
			// GO stays on screen only during the first second of race time.
			if (timer < 1)
			{
				countDownText = "GO";
				GUI.Label(new Rect(480, 160, 150, 300), countDownText, timerStyle);
			}
			
			startRace = true;
		}
		else
		{
			countDownText = string.Format("{0:00}", displaySeconds);
			GUI.Label(new Rect(480, 160, 150, 300), countDownText, timerStyle);
		}
		
		if (startRace)
		{
			GUI.Label(new Rect(815, 116, 300, 300), setTimeFormatforDisplay(timer), timerStyle);

			if ( setTimeFormatforDisplay(timer) == "05:00:00")
			{
				Debug.Log("Time up");
				player_Timer = timer;
				FinishLineController.SendMessage("gameOver");
			}

			// The text is compared with five minutes. Every field has at least two digits, so text
			// order matches time order, and any time from 05:00:00 on ends the race.
			int value = setTimeFormatforDisplay(timer).CompareTo("05:00:00");

			if ( value < 0)
				Debug.Log("Time hy");
			else
			{
				Debug.Log("Time up");
				player_Timer = timer;
				FinishLineController.SendMessage("gameOver");
			}
		}
		else
			GUI.Label(new Rect(815, 116, 300, 300), "00:00:00", timerStyle);

		}

		// Restores the matrix saved above so that later GUI code draws unscaled.
		GUI.matrix = svMat;
	}

	public static void assignTimersToEachCar()
	{
		// Zero means no time has been assigned yet, so a time that is already set is kept.
		// Example: player_Timer 90 and checkpoint 80 give 90 + 20 = 110, so fewer checkpoints mean
		// a later time.
		if (enemy1_Timer == 0)
			enemy1_Timer = player_Timer + (100 - carsController_Script.enemy1_checkPoint);
		if (enemy2_Timer == 0)
			enemy2_Timer = player_Timer + (100 - carsController_Script.enemy2_checkPoint);
		if (enemy3_Timer == 0)
			enemy3_Timer = player_Timer + (100 - carsController_Script.enemy3_checkPoint);
		if (enemy4_Timer == 0)
			enemy4_Timer = player_Timer + (100 - carsController_Script.enemy4_checkPoint);
		if (enemy5_Timer == 0)
			enemy5_Timer = player_Timer + (100 - carsController_Script.enemy5_checkPoint);
	}

	public static void setPositionsAccordingToTime()
	{
		
		timePositionArray[0] = player_Timer;
		timePositionArray[1] = enemy1_Timer;
		timePositionArray[2] = enemy2_Timer;
		timePositionArray[3] = enemy3_Timer;
		timePositionArray[4] = enemy4_Timer;
		timePositionArray[5] = enemy5_Timer;

		// Hashtable.Add throws on an existing key, so any entry with the same time is removed
		// first. When two cars have equal times, the later name replaces the earlier one.
		hashTemp.Remove(timePositionArray[0]);
		hashTemp.Add(timePositionArray[0], "You");
		hashTemp.Remove(timePositionArray[1]);
		hashTemp.Add(timePositionArray[1], "John");
		hashTemp.Remove(timePositionArray[2]);
		hashTemp.Add(timePositionArray[2], "Eric");
		hashTemp.Remove(timePositionArray[3]);
		hashTemp.Add(timePositionArray[3], "Shane");
		hashTemp.Remove(timePositionArray[4]);
		hashTemp.Add(timePositionArray[4], "Nathan");
		hashTemp.Remove(timePositionArray[5]);
		hashTemp.Add(timePositionArray[5], "Chris");

		// Sorts in ascending order, so index 0 holds the fastest time.
		timePositionArray.sort();
	
	
	}

	public static string setTimeFormatforDisplay(float timeInSeconds)
	{
		// Example: 65.5 gives minutes 1, seconds 5 and hundredths 6550 % 100 = 50, which is
		// "01:05:50".
		displayMinutes = (int)(timeInSeconds / 60);
		displaySeconds = (int)(timeInSeconds % 60);
		displayFractionSeconds = (int)((timeInSeconds * 100) % 100);
		
		timerText = string.Format("{0:00}:{1:00}:{2:00}", displayMinutes, displaySeconds, displayFractionSeconds);
		
		return timerText;
	}
}
