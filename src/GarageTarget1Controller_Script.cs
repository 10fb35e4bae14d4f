/*
 * On any collision, sets GarageCar_Script.freezeCar and unlocks GarageController_Script's arrows.
 */
using UnityEngine;

public class GarageTarget1Controller_Script : MonoBehaviour 
{
	void OnCollisionEnter(Collision other) 
	{
		GarageCar_Script.freezeCar = true;
            
		GarageController_Script.isNotDisableFunction = true;
	}
}
