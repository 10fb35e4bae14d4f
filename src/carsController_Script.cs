/*
 * Tracks laps, checkpoints, race position and wrong-way heading for the player's car and five AI
 * cars, and draws them as a HUD scaled from 1024x768. Start resets the shared static counters,
 * enables the car chosen in PlayerPrefs, passes that car to each AI car by SendMessage, and
 * collects the track checkpoints in sorted order. Each Update turns the static lap and checkpoint
 * counts into lap offsets, a position string, a lap string and a wrong-way string. OnGUI only
 * draws those strings. The checkpoint counts are also read by Timer_Script to estimate AI finish
 * times.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class carsController_Script : MonoBehaviour
{
	private float originalWidth;
	private float originalHeight;
	private Vector3 scale;
	public GUISkin skin;
	public GameObject[] playerCarArray;
	public GameObject[] enemyCarArray;
	public UnityScript.Lang.Array positionArray;
	/// <summary>
	/// Tagged checkpoints in SortingGO_Script order; the player's checkpoint count indexes into
	/// this order to find the next target.
	/// </summary>
	private GameObject[] checkPointsArray;
	[NonSerialized]
	public static int player_lapCount;
	[NonSerialized]
	public static int enemy1_lapCount;
	[NonSerialized]
	public static int enemy2_lapCount;
	[NonSerialized]
	public static int enemy3_lapCount;
	[NonSerialized]
	public static int enemy4_lapCount;
	[NonSerialized]
	public static int enemy5_lapCount;
	/// <summary>
	/// Lap offsets, a multiple of 135 per completed lap, set by manageCarLaps.
	/// </summary>
	public int player_lapCountCheck;
	public int enemy1_lapCountCheck;
	public int enemy2_lapCountCheck;
	public int enemy3_lapCountCheck;
	public int enemy4_lapCountCheck;
	public int enemy5_lapCountCheck;
	[NonSerialized]
	public static int player_checkPoint;
	[NonSerialized]
	public static int enemy1_checkPoint;
	[NonSerialized]
	public static int enemy2_checkPoint;
	[NonSerialized]
	public static int enemy3_checkPoint;
	[NonSerialized]
	public static int enemy4_checkPoint;
	[NonSerialized]
	public static int enemy5_checkPoint;
	public int player_Postion;
	public int enemy1_Postion;
	public int enemy2_Postion;
	public int enemy3_Postion;
	public int enemy4_Postion;
	public int enemy5_Postion;
	private string positionText;
	private string lapText;
	private string wrongWayText;
	private Vector3 lastCarPosition;
	public GUIStyle randomTextStyle;
	public GUIStyle speedTextStyle;
	public PlayerCar_Script player;

	public carsController_Script()
	{
		originalWidth = 1024f;
		originalHeight = 768f;
		positionArray = new UnityScript.Lang.Array();
	}

	public virtual void Start()
	{
		player_lapCount = 0;
		enemy1_lapCount = 0;
		enemy2_lapCount = 0;
		enemy3_lapCount = 0;
		enemy4_lapCount = 0;
		enemy5_lapCount = 0;
		player_lapCountCheck = 0;
		enemy1_lapCountCheck = 0;
		enemy2_lapCountCheck = 0;
		enemy3_lapCountCheck = 0;
		enemy4_lapCountCheck = 0;
		enemy5_lapCountCheck = 0;
		player_checkPoint = 0;
		enemy1_checkPoint = 0;
		enemy2_checkPoint = 0;
		enemy3_checkPoint = 0;
		enemy4_checkPoint = 0;
		enemy5_checkPoint = 0;
		player_Postion = 0;
		enemy1_Postion = 0;
		enemy2_Postion = 0;
		enemy3_Postion = 0;
		enemy4_Postion = 0;
		enemy5_Postion = 0;
		// The stored selection is 1-based, so selection 1 uses array slot 0.
		playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1].SetActive(true);
		// Each AI car receives the same player car object through its own AI component.
		GameObject.Find("Enemy_AICar01").GetComponent("AI_Script1").SendMessage("getPlayerCar", playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
		GameObject.Find("Enemy_AICar02").GetComponent("AI_Script").SendMessage("getPlayerCar", playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
		GameObject.Find("Enemy_AICar03").GetComponent("AI_Script2").SendMessage("getPlayerCar", playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
		GameObject.Find("Enemy_AICar04").GetComponent("AI_Script3").SendMessage("getPlayerCar", playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
		GameObject.Find("Enemy_AICar05").GetComponent("AI_Script3").SendMessage("getPlayerCar", playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1]);
		checkPointsArray = GameObject.FindGameObjectsWithTag("checkPoints");
		checkPointsArray = SortingGO_Script.SortArray(checkPointsArray);
		player = (PlayerCar_Script)playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar") - 1].GetComponent("PlayerCar_Script");
		// Seeds the previous position so the first wrong-way check measures real movement.
		lastCarPosition = player.transform.position;
	}

	public virtual void Update()
	{
		// Laps and positions are recalculated before the HUD texts that depend on them.
		manageCarLaps();
		displayPositions();
		displayLaps();
		wrongWayIndication();
	}

	public virtual void manageCarLaps()
	{
		// Each lap count from 0 to 4 maps to count × 135. A count outside that range leaves the
		// previous offset in place. The same mapping repeats for every AI car below.
		if (player_lapCount == 0)
		{
			player_lapCountCheck = 0;
		}
		else if (player_lapCount == 1)
		{
			player_lapCountCheck = 135;
		}
		else if (player_lapCount == 2)
		{
			player_lapCountCheck = 270;
		}
		else if (player_lapCount == 3)
		{
			player_lapCountCheck = 405;
		}
		else if (player_lapCount == 4)
		{
			player_lapCountCheck = 540;
		}
		if (enemy1_lapCount == 0)
		{
			enemy1_lapCountCheck = 0;
		}
		else if (enemy1_lapCount == 1)
		{
			enemy1_lapCountCheck = 135;
		}
		else if (enemy1_lapCount == 2)
		{
			enemy1_lapCountCheck = 270;
		}
		else if (enemy1_lapCount == 3)
		{
			enemy1_lapCountCheck = 405;
		}
		else if (enemy1_lapCount == 4)
		{
			enemy1_lapCountCheck = 540;
		}
		if (enemy2_lapCount == 0)
		{
			enemy2_lapCountCheck = 0;
		}
		else if (enemy2_lapCount == 1)
		{
			enemy2_lapCountCheck = 135;
		}
		else if (enemy2_lapCount == 2)
		{
			enemy2_lapCountCheck = 270;
		}
		else if (enemy2_lapCount == 3)
		{
			enemy2_lapCountCheck = 405;
		}
		else if (enemy2_lapCount == 4)
		{
			enemy2_lapCountCheck = 540;
		}
		if (enemy3_lapCount == 0)
		{
			enemy3_lapCountCheck = 0;
		}
		else if (enemy3_lapCount == 1)
		{
			enemy3_lapCountCheck = 135;
		}
		else if (enemy3_lapCount == 2)
		{
			enemy3_lapCountCheck = 270;
		}
		else if (enemy3_lapCount == 3)
		{
			enemy3_lapCountCheck = 405;
		}
		else if (enemy3_lapCount == 4)
		{
			enemy3_lapCountCheck = 540;
		}
		if (enemy4_lapCount == 0)
		{
			enemy4_lapCountCheck = 0;
		}
		else if (enemy4_lapCount == 1)
		{
			enemy4_lapCountCheck = 135;
		}
		else if (enemy4_lapCount == 2)
		{
			enemy4_lapCountCheck = 270;
		}
		else if (enemy4_lapCount == 3)
		{
			enemy4_lapCountCheck = 405;
		}
		else if (enemy4_lapCount == 4)
		{
			enemy4_lapCountCheck = 540;
		}
		if (enemy5_lapCount == 0)
		{
			enemy5_lapCountCheck = 0;
		}
		else if (enemy5_lapCount == 1)
		{
			enemy5_lapCountCheck = 135;
		}
		else if (enemy5_lapCount == 2)
		{
			enemy5_lapCountCheck = 270;
		}
		else if (enemy5_lapCount == 3)
		{
			enemy5_lapCountCheck = 405;
		}
		else if (enemy5_lapCount == 4)
		{
			enemy5_lapCountCheck = 540;
		}
	}

	public virtual void displayLaps()
	{
		// The lap total shown is fixed at 2.
		lapText = player_lapCount.ToString() + "/" + "2";
	}

	public virtual void displayPositions()
	{
		player_Postion = player_checkPoint;
		positionArray[0] = enemy1_checkPoint;
		positionArray[1] = enemy2_checkPoint;
		positionArray[2] = enemy3_checkPoint;
		positionArray[3] = enemy4_checkPoint;
		positionArray[4] = enemy5_checkPoint;
		// Sorts the AI checkpoint counts in ascending order, so index 4 is the AI car with the
		// most checkpoints.
		positionArray.sort();
		int firstEnemy = RuntimeServices.UnboxInt32(positionArray[4]);
		int secondEnemy = RuntimeServices.UnboxInt32(positionArray[3]);
		int thirdEnemy = RuntimeServices.UnboxInt32(positionArray[2]);
		int fourthEnemy = RuntimeServices.UnboxInt32(positionArray[1]);
		int fifthEnemy = RuntimeServices.UnboxInt32(positionArray[0]);
		// Example: player 12 and AI counts 5, 9, 14, 3, 20 sort to 3, 5, 9, 14, 20. Since 14 > 12
		// > 9, the text is "3/6". All tests are strict, so a tie with any AI count matches no
		// branch and the previous text stays.
		if (player_Postion > firstEnemy)
		{
			positionText = "1/6";
		}
		if ((player_Postion < firstEnemy) && (player_Postion > secondEnemy))
		{
			positionText = "2/6";
		}
		if ((player_Postion < secondEnemy) && (player_Postion > thirdEnemy))
		{
			positionText = "3/6";
		}
		if ((player_Postion < thirdEnemy) && (player_Postion > fourthEnemy))
		{
			positionText = "4/6";
		}
		if ((player_Postion < fourthEnemy) && (player_Postion > fifthEnemy))
		{
			positionText = "5/6";
		}
		if (player_Postion < fifthEnemy)
		{
			positionText = "6/6";
		}
	}

	/// <summary>
	/// The car heads the wrong way while it moves away from the next checkpoint it must pass. The
	/// text stays as it is while the car does not move.
	/// </summary>
	public virtual void wrongWayIndication()
	{
		Vector3 carPosition = player.transform.position;
		// The modulo wraps the checkpoint count back to the start of the track after each full
		// lap.
		Vector3 toNextCheckPoint = checkPointsArray[player_checkPoint % checkPointsArray.Length].transform.position - carPosition;
		// This is the dot product of this frame's movement with the direction to the next
		// checkpoint. Example: moving (1,0,0) with the checkpoint at (-5,0,0) gives -5, so the car
		// is going the wrong way. Sideways movement gives 0 and leaves the text unchanged.
		float heading = Vector3.Dot(carPosition - lastCarPosition, toNextCheckPoint);
		if (heading < 0)
		{
			wrongWayText = "WRONG WAY";
		}
		else if (heading > 0)
		{
			wrongWayText = string.Empty;
		}
		lastCarPosition = carPosition;
	}

	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1f;
		Matrix4x4 aMatrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		GUI.skin.label.fontSize = 40;
		// The wrong-way warning is drawn even while paused, while position and laps are hidden.
		GUI.Label(new Rect(380, 160, 300, 50), wrongWayText, randomTextStyle);
		if (!PauseController_Script.paused)
		{
			GUI.Label(new Rect(10, 116, 100, 50), positionText, randomTextStyle);
			GUI.Label(new Rect(930, 180, 100, 50), lapText, randomTextStyle);
		}
		// Restores the saved GUI matrix.
		GUI.matrix = aMatrix;
	}
}
