using UnityEngine;

/// <summary>
/// Script on each player car. It counts the checkpoints that the car passes.
/// </summary>
public class PlayerCar_Script : MonoBehaviour 
{
	public static bool disableControls;
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "checkPoints")
			carsController_Script.player_checkPoint++;
	}
}
