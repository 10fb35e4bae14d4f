using UnityEngine;

/// <summary>
/// Script on each garage car. While freezeCar is false the car drives forward; target 1 sets it.
/// </summary>
public class GarageCar_Script : MonoBehaviour 
{
	public static bool freezeCar;
	
	public float speed = 10;
	
	void Update () 
	{
		if(!freezeCar)
			transform.position += Vector3.forward * speed * Time.deltaTime;
	}
}
