using UnityEngine;

/// <summary>
/// Script on each enemy car. It keeps the player's car it is handed, and counts the checkpoints
/// that it passes in carsController_Script's counter for its enemyNumber, 1 to 5.
/// </summary>
public class AI_Script : MonoBehaviour 
{
	public GameObject playerCar;
	public int enemyNumber;
	
	void getPlayerCar (GameObject car)
	{
		playerCar = car;
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag != "checkPoints")
			return;
		
		switch (enemyNumber) 
		{
		case 1: carsController_Script.enemy1_checkPoint++; break;
		case 2: carsController_Script.enemy2_checkPoint++; break;
		case 3: carsController_Script.enemy3_checkPoint++; break;
		case 4: carsController_Script.enemy4_checkPoint++; break;
		case 5: carsController_Script.enemy5_checkPoint++; break;
		}
	}
}
