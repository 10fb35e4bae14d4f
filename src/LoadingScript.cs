/*
 * Turns the level number saved by the level screen into a gameplay scene name and loads that scene
 * in the background.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour 
{
	private string loadLevel;
	
	IEnumerator Start()
	{
		int levelNumber = PlayerPrefs.GetInt("LevelNumer");
		
		// Only 1 to 4 are mapped; any other number leaves loadLevel unset.
		if(levelNumber == 1)
		{
		   loadLevel= "gamePlayScene 1";
		}
		else if(levelNumber == 2)
		{
		   loadLevel= "gamePlayScene 2";
		}
		else if(levelNumber == 3)
		{
		   loadLevel= "gamePlayScene 3";
		}
		else if(levelNumber == 4)
		{
		   loadLevel= "gamePlayScene 4";
		}
		AsyncOperation async = Application.LoadLevelAsync(loadLevel);
		yield return async;
	}
}
