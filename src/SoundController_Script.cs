using UnityEngine;

/// <summary>
/// The race's sound. The pause menu sets EVolume and LVolume, the levels of the two sources,
/// which are applied every frame.
/// </summary>
public class SoundController_Script : MonoBehaviour 
{
	public static float EVolume;
	public static float LVolume;
	
	public AudioSource ESound;
	public AudioSource LSound;
	
	void Start () 
	{
		// A race starts as Resume leaves it: E at the FX volume, L silent.
		EVolume = StartUpSoundController_Script.buttonSound.volume;
		LVolume = 0;
	}
	
	void Update () 
	{
		ESound.volume = EVolume;
		LSound.volume = LVolume;
	}
}
