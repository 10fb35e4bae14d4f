using UnityEngine;

/// <summary>
/// Menu music and button sound, found by every screen. It lives across scene loads. The volumes
/// follow the bars that the settings screen saves, width / 300, and move by one bar step of 0.1.
/// </summary>
public class StartUpSoundController_Script : MonoBehaviour 
{
	public static AudioSource buttonSound;
	public AudioSource buttonSoundSource;
	public AudioSource menuBGMusic;
	
	void Start () 
	{
		DontDestroyOnLoad(gameObject);
		
		buttonSound = buttonSoundSource;
		
		// With nothing saved both bars stand full at 300, as on the settings screen.
		menuBGMusic.volume = PlayerPrefs.GetInt("progressBarWidth_Sound", 300) / 300f;
		buttonSound.volume = PlayerPrefs.GetInt("progressBarWidth_FX", 300) / 300f;
		
		menuBGMusic.Play();
	}
	
	void playButtonSound ()
	{
		buttonSound.Play();
	}
	
	void setMenuBGMusic ()
	{
		menuBGMusic.Play();
	}
	
	void soundVolumeInc ()
	{
		menuBGMusic.volume = Mathf.Clamp01(menuBGMusic.volume + 0.1f);
	}
	
	void soundVolumeDec ()
	{
		menuBGMusic.volume = Mathf.Clamp01(menuBGMusic.volume - 0.1f);
	}
	
	void FXVolumeInc ()
	{
		buttonSound.volume = Mathf.Clamp01(buttonSound.volume + 0.1f);
	}
	
	void FXVolumeDec ()
	{
		buttonSound.volume = Mathf.Clamp01(buttonSound.volume - 0.1f);
	}
}
