using UnityEngine;

/// <summary>
/// Screen whose only control is a Back button to the main menu.
/// </summary>
public class MoreGamesController_Script : MonoBehaviour 
{
	private float originalWidth= 1024;
	private float originalHeight = 768;
	private Vector3 scale;
	
	public GUISkin skin;
	
	// Use this for initialization
	void Start () 
	{
	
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
		
		// Placed from originalHeight so it stays 120 units above the bottom of the 1024x768
		// layout, at y = 648.
		if(GUI.Button(new Rect(100, originalHeight-120, 100, 100), "Back"))
		Application.LoadLevel("mainMenuScene");
		
		GUI.matrix = svMat; // restore matrix
	}
}
