/*
 * Lets the player step through a row of car objects, one shown at a time, and take the shown one
 * to a race. Next or previous shows the neighbouring car, makes targetArray[0] a trigger again and
 * locks both arrows. A collision on GarageTarget1Controller_Script unlocks them through the static
 * isNotDisableFunction. A collision on GarageTarget2Controller_Script1 raises setTriggerOFF, after
 * which Update hides the car left behind. The choice is kept in PlayerPrefs under
 * SelectedPlayerCar as a 1-based car number.
 */
using UnityEngine;

public class GarageController_Script : MonoBehaviour 
{
	private float originalWidth= 1024;
	private float originalHeight = 768;
	private Vector3 scale;
	
	public GUISkin skin;
	/// <summary>
	/// 1-based car number. The car shown is grageCarsArray[carsButtonCounter - 1], and the arrows
	/// keep this number from 1 to 6.
	/// </summary>
	private int carsButtonCounter = 1;
	
	public GameObject[] grageCarsArray;
	
	public GameObject[] targetArray;
	
	/// <summary>
	/// Direction of the last arrow press, read by Update: true puts the car left behind at index
	/// carsButtonCounter - 2, false puts it at index carsButtonCounter.
	/// </summary>
	bool isNext;
	/// <summary>
	/// Static so GarageTarget1Controller_Script can set it. While it is false, the arrows only play
	/// their sound.
	/// </summary>
	public static bool isNotDisableFunction;
	
	public StartUpSoundController_Script startUpSoundController;
	
	public GarageCar_Script currentGarageCar;
	
	// Use this for initialization
	void Start () 
	{
		// A stored number must be from 1 to the array length, since 0 would index -1.
		if(PlayerPrefs.HasKey("SelectedPlayerCar"))
		{
			carsButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
			grageCarsArray[carsButtonCounter-1].SetActive(true);
		}
		else
		{
			carsButtonCounter = 1;
			grageCarsArray[carsButtonCounter-1].SetActive(true);
		}
		
		// If the scene has no such object this stays null, and every button's sound call below
		// would throw.
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script)); 
		
		currentGarageCar = (GarageCar_Script)FindObjectOfType(typeof(GarageCar_Script));
		
		isNotDisableFunction = false;
		
		// Static, so a hit on target 2 in an earlier visit would still hide a car here.
		GarageTarget2Controller_Script1.setTriggerOFF = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polled each frame, so while the flag stays up the move, hide and save below repeat until
		// an arrow press clears it.
		if(GarageTarget2Controller_Script1.setTriggerOFF == true)
		{
			targetArray[0].collider.isTrigger = false;
			
			// Example: next from car 2 shows car 3 and leaves the counter at 3, so the old car is
			// index 3 - 2 = 1, which is car 2.
			if(isNext)
			{
				// The old car goes back to a fixed local spot before it is deactivated, so it
				// starts from there when shown again.
				grageCarsArray[carsButtonCounter-2].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
				
				grageCarsArray[carsButtonCounter-2].SetActive(false);
				PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			}
			else
			{
				// Example: previous from car 3 shows car 2 and leaves the counter at 2, so the old
				// car is index 2, which is car 3.
				grageCarsArray[carsButtonCounter].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
				
				grageCarsArray[carsButtonCounter].SetActive(false);
				PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			}
		}
	}
	
	
	
	public GUIStyle nextButtonStyle;
	public GUIStyle previousButtonStyle;
	public GUIStyle backButtonStyle;
	public GUIStyle raceButtonStyle;
	
	public Texture bgBanner;
	
	
	void OnGUI ()
	{
		// Int over float gives float division. At 2048x1536 both scales are 2, so Rect(690, 627,
		// ...) lands at 1380, 1254.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = skin;
		
		GUI.skin.button.fontSize =30;
		
		GUI.DrawTexture(new Rect(0,611,originalWidth,118), bgBanner); 
		
		// In this class only race and Update save, so saving here stores a car that never reached
		// the Update save.
		if(GUI.Button(new Rect(690 , 627 , 334 , 100), string.Empty,raceButtonStyle))
		{
			PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			
			// SendMessage finds playButtonSound by name, so renaming that method fails only at run
			// time.
			startUpSoundController.SendMessage("playButtonSound");
			
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("levelScene"); 
		}
		
		if(GUI.Button(new Rect(0 , 627 , 334 , 100), string.Empty,backButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			
			GarageCar_Script.freezeCar = false; 
			Application.LoadLevel("mainMenuScene"); 
		}

		// Not drawn at car 6, which caps the counter. Reaching car 6 needs at least six elements
		// in grageCarsArray.
		if(carsButtonCounter < 6)
		{
			if(GUI.Button(new Rect(920 , 320 , 57 , 64),string.Empty ,nextButtonStyle))
			{
				startUpSoundController.SendMessage("playButtonSound");
				
				if(carsButtonCounter < 6 && isNotDisableFunction)
				{
					switch (carsButtonCounter) 
					{
					 
					// All cases run the same steps. Example: from car 1 a press shows index 1 (car
					// 2), sets isNext and makes the counter 2; car 1 stays active until Update
					// hides it.
					case 1:
						
						GarageCar_Script.freezeCar = false;
						// Without this, the next Update would at once make target 0 solid again
						// and hide the car left behind.
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
			
						grageCarsArray[carsButtonCounter].SetActive(true);
						
						isNext = true;
						
						isNotDisableFunction = false;
						
						carsButtonCounter ++;
						
						break;
						
					case 2:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						
						grageCarsArray[carsButtonCounter].SetActive(true);
						
						isNext = true;
						
						isNotDisableFunction = false;
						
						carsButtonCounter ++;
						
						break;
						
					case 3:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						
						grageCarsArray[carsButtonCounter].SetActive(true);
						
						isNext = true;
						
						isNotDisableFunction = false;
						
						carsButtonCounter ++;
						
						break;
						
					case 4:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						
						grageCarsArray[carsButtonCounter].SetActive(true);
						
						isNext = true;
						
						isNotDisableFunction = false;
						
						carsButtonCounter ++;
						
						break;
						
					case 5:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						
						grageCarsArray[carsButtonCounter].SetActive(true);
						
						isNext = true;
						
						isNotDisableFunction = false;
						
						carsButtonCounter ++;
						
						break;
						
					case 6:
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						
						grageCarsArray[carsButtonCounter].SetActive(true);
						
						isNext = true;
						
						isNotDisableFunction = false;
						
						carsButtonCounter ++;
						
						break;
					}
				}
			}
		}
		
		// Not drawn at car 1, so the counter never drops below 1.
		if(carsButtonCounter > 1)
		{
			if(GUI.Button(new Rect(30 , 320 , 57 , 64),string.Empty ,previousButtonStyle))
			{
				startUpSoundController.SendMessage("playButtonSound");
				if(carsButtonCounter > 1 && isNotDisableFunction)
				{
					switch (carsButtonCounter) 
					{
					// Mirror of the next cases. Example: from car 3 a press shows index 3 - 2 = 1
					// (car 2), clears isNext and makes the counter 2.
					case 2:
						
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						
						grageCarsArray[carsButtonCounter-2].SetActive(true);
						
						isNext = false;
						
						isNotDisableFunction = false;
						
						carsButtonCounter --;
						break;
						
					case 3:
						
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						
						grageCarsArray[carsButtonCounter-2].SetActive(true);
						
						isNext = false;
						
						isNotDisableFunction = false;
						
						carsButtonCounter --;
						break;
						
					case 4:
						
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						
						grageCarsArray[carsButtonCounter-2].SetActive(true);
						
						isNext = false;
						
						isNotDisableFunction = false;
						
						carsButtonCounter --;
						break;
						
					case 5:
						
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						
						grageCarsArray[carsButtonCounter-2].SetActive(true);
						
						isNext = false;
						
						isNotDisableFunction = false;
						
						carsButtonCounter --;
						break;
						
					case 6:
						
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						
						grageCarsArray[carsButtonCounter-2].SetActive(true);
						
						isNext = false;
						
						isNotDisableFunction = false;
						
						carsButtonCounter --;
						break;
					}
				}
			}
		}
		GUI.matrix = svMat; // restore matrix
	}
}
