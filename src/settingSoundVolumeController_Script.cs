/*
 * Settings screen for two volume levels, sound and FX. Each level is stored as a progress bar
 * width from 0 to 300 pixels, in steps of 30, under its own PlayerPrefs key. Plus and minus
 * buttons change the width, save it, and ask StartUpSoundController_Script to change the matching
 * volume. The back button loads the main menu.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class settingSoundVolumeController_Script : MonoBehaviour
{
	private float originalWidth;
	private float originalHeight;
	private Vector3 scale;
	public GUISkin skin;
	public StartUpSoundController_Script startUpSoundController;
	public Texture progressBarTexture;
	public Texture progressBarBGTexture;
	public int progressBarWidth_Sound;
	public int progressBarWidth_FX;
	public GUIStyle bgLayerStyle;
	public GUIStyle plusButtonStyle;
	public GUIStyle minusButtonStyle;
	public GUIStyle backButtonStyle;

	public settingSoundVolumeController_Script()
	{
		originalWidth = 1024f;
		originalHeight = 768f;
		progressBarWidth_Sound = 300;
		progressBarWidth_FX = 300;
	}

	public virtual void Start()
	{
		// Without a saved value, each bar starts full at 300.
		if (PlayerPrefs.HasKey("progressBarWidth_Sound"))
			progressBarWidth_Sound = PlayerPrefs.GetInt("progressBarWidth_Sound");
		else
			progressBarWidth_Sound = 300;
		if (PlayerPrefs.HasKey("progressBarWidth_FX"))
			progressBarWidth_FX = PlayerPrefs.GetInt("progressBarWidth_FX");
		else
			progressBarWidth_FX = 300;
		startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
	}

	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1f;
		Matrix4x4 aMatrix = GUI.matrix;
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		// Draws the background across the whole 1024x768 layout before the controls on top of it.
		GUI.Box(new Rect(0, 0, originalWidth, originalHeight), string.Empty, bgLayerStyle);
		if (GUI.Button(new Rect(28, 585, 236, 108), string.Empty, backButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("mainMenuScene");
		}
		GUI.DrawTexture(new Rect(362, 340, 300, 27), progressBarBGTexture);
		// The filled bar is drawn over a fixed 300-pixel background, so its width shows the level
		// directly.
		GUI.DrawTexture(new Rect(362, 340, progressBarWidth_Sound, 27), progressBarTexture);
		if (GUI.Button(new Rect(662, 325, 64, 57), string.Empty, plusButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressInc();
			// The new width is saved before the sound controller is told to change volume, so the
			// stored bar and the volume change together.
			PlayerPrefs.SetInt("progressBarWidth_Sound", progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeInc");
		}
		if (GUI.Button(new Rect(297, 325, 64, 57), string.Empty, minusButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_Sound", progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeDec");
		}
		GUI.DrawTexture(new Rect(362, 465, 300, 27), progressBarBGTexture);
		GUI.DrawTexture(new Rect(362, 465, progressBarWidth_FX, 27), progressBarTexture);
		if (GUI.Button(new Rect(662, 450, 64, 57), string.Empty, plusButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			FXProgressInc();
			PlayerPrefs.SetInt("progressBarWidth_FX", progressBarWidth_FX);
			startUpSoundController.SendMessage("FXVolumeInc");
		}
		if (GUI.Button(new Rect(297, 450, 64, 57), string.Empty, minusButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			FXProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_FX", progressBarWidth_FX);
			startUpSoundController.SendMessage("FXVolumeDec");
		}
		GUI.matrix = aMatrix;
	}

	public virtual void soundProgressInc()
	{
		// Only widths below 300 grow, so 270 becomes 300 and further presses leave it at 300.
		if (progressBarWidth_Sound < 300)
			progressBarWidth_Sound += 30;
	}

	public virtual void soundProgressDec()
	{
		// Only widths above 0 shrink, so 30 becomes 0 and the bar stops there.
		if (progressBarWidth_Sound > 0)
			progressBarWidth_Sound -= 30;
	}

	public virtual void FXProgressInc()
	{
		if (progressBarWidth_FX < 300)
			progressBarWidth_FX += 30;
	}

	public virtual void FXProgressDec()
	{
		if (progressBarWidth_FX > 0)
			progressBarWidth_FX -= 30;
	}
}
