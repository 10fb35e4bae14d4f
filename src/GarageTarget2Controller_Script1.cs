/*
 * Any collision raises the static setTriggerOFF flag that GarageController_Script.Update polls.
 */
using UnityEngine;

public class GarageTarget2Controller_Script1 : MonoBehaviour 
{
	public static bool setTriggerOFF;
	
	void OnCollisionEnter(Collision other) 
	{
		setTriggerOFF = true;
	}
}
