/*
 * Runs a garage screen where the camera moves instead of the cars. Each car number from 1 to 6 has
 * a marker in cameraTargetPosition, and the camera glides to the marker of the shown car. Start
 * restores the saved number and snaps the camera there. OnGUI draws the background and buttons,
 * moves the camera on each repaint and handles presses. Next and previous change the number and
 * save it under SelectedPlayerCar at once, while race and back leave the scene.
 */
using UnityEngine;

public class GarageController_Script1 : MonoBehaviour 
{
	private float originalWidth= 1024;
	private float originalHeight = 768;
	private Vector3 scale;
	
	public GUISkin skin;
	/// <summary>
	/// 1-based car number. The camera heads for cameraTargetPosition[carsButtonCounter - 1], so car
	/// 6 needs six markers.
	/// </summary>
	private int carsButtonCounter = 1;
	
	public GameObject cameraPosition;
	public GameObject[] cameraTargetPosition;

	public static bool isNotDisableFunction;
	
	public StartUpSoundController_Script startUpSoundController;
	
	// Use this for initialization
	void Start () 
	{
		// A stored number outside 1 to the marker count makes the index below fail, since 0 would
		// index -1.
		if(PlayerPrefs.HasKey("SelectedPlayerCar"))
		carsButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
		else
		carsButtonCounter = 1;
		
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		
		// Snapping instead of gliding means the screen opens already framed on the saved car.
		cameraPosition.transform.position = cameraTargetPosition[carsButtonCounter-1].transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	
	public GUIStyle nextButtonStyle;
	public GUIStyle previousButtonStyle;
	public GUIStyle backButtonStyle;
	public GUIStyle raceButtonStyle;
	
	public Texture bgBanner;
	
	void OnGUI ()
	{
		
		// Float division: at 1280x960 the scale is 1.25, so the 236-wide buttons draw 295 wide.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = skin;
		
		GUI.skin.button.fontSize = 30;

		// The background covers the whole design area and is drawn before the buttons, so they sit
		// on top of it.
		GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight), bgBanner); 
		
		// This is the glide toward the current car. OnGUI runs once per GUI event, so the step of
		// deltaTime*100 units is taken only on the repaint, once a frame. At 60 fps one step is
		// at most about 1.67 units.
		if(Event.current.type == EventType.Repaint)
		cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime * 100);
		
		// Saving again here means a first visit with no saved key still stores car 1.
		if(GUI.Button(new Rect(760 , 585 , 236 , 108), string.Empty,raceButtonStyle))
		{ 
			PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			
			// playButtonSound is called by name through SendMessage, so renaming it there shows up
			// only at run time.
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("levelScene"); 
		}
		
		// Back does not save, but every arrow press has already saved, so the last car browsed
		// stays selected.
		if(GUI.Button(new Rect(28 , 585 , 236 , 108), string.Empty,backButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false; 
			Application.LoadLevel("mainMenuScene"); 
		}
		
		// Hidden at car 6, so the counter never passes 6.
		if(carsButtonCounter < 6)
		{
			if(GUI.Button(new Rect(920 , 320 , 57 , 64),string.Empty ,nextButtonStyle))
			{
				startUpSoundController.SendMessage("playButtonSound");
				
				// There is no collision lock here: each press changes the car at once, even
				// mid-glide, and the repaint glide turns toward the new marker. Example: at car 2
				// a press saves 3, and later repaints head for cameraTargetPosition[2].
				switch (carsButtonCounter) 
				{
				 
				case 1:
					// This step still heads for the old target. The glide to the new car comes
					// from the MoveTowards call above on later frames.
					cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime * 100);
					
					carsButtonCounter ++;
					
					PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
					
					break;
					
				case 2:
					cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime*100);
					
					carsButtonCounter ++;
					
					PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
					
					break;
					
				case 3:
					cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime * 100);
					
					carsButtonCounter ++;
					
					PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
					
					break;
					
				case 4:
					cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime * 100);
					
					carsButtonCounter ++;
					
					PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
					
					break;
					
				case 5:
					cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime * 100);
					
					carsButtonCounter ++;
					
					PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
					
					break;
				}
			}
		}
		
		// Hidden at car 1, so the counter never drops below 1.
		if(carsButtonCounter > 1)
		{
			if(GUI.Button(new Rect(30 , 320 , 57 , 64),string.Empty ,previousButtonStyle))
			{
				startUpSoundController.SendMessage("playButtonSound");
				
				// Mirror of the next cases. Example: at car 4 a press saves 3 and the camera heads
				// for cameraTargetPosition[2]. With markers 10 units apart, steps of about 1.67 at
				// 60 fps take six frames.
				switch (carsButtonCounter) 
				{
				case 2:
					cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime * 100);
					
					carsButtonCounter --;
					
					PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
					
					break;
					
				case 3:
					cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime*100);
					
					carsButtonCounter --;
					
					PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
					
					break;
					
				case 4:
					cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime * 100);
					
					carsButtonCounter --;
					
					PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
					
					break;
					
				case 5:
					cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime * 100);
					
					carsButtonCounter --;
					
					PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
					
					break;
					
				case 6:
					cameraPosition.transform.position = Vector3.MoveTowards(cameraPosition.transform.position, cameraTargetPosition[carsButtonCounter-1].transform.position, Time.deltaTime * 100);
					
					carsButtonCounter --;
					
					PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
					
					break;
				}
			}
		}
		GUI.matrix = svMat; // restore matrix
	}
}
