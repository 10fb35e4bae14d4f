using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour 
{
	private string loadLevel;
	
	/// <summary>
	/// Maps LevelNumer 1 to 4 onto "gamePlayScene 1" to "gamePlayScene 4" and loads that scene in
	/// the background.
	/// </summary>
	IEnumerator Start()
	{
		int levelcount = PlayerPrefs.GetInt("LevelNumer");
		
		if(levelcount == 1)
		{
		   loadLevel= "gamePlayScene 1";
		}
		else if(levelcount == 2)
		{
		   loadLevel= "gamePlayScene 2";
		}
		else if(levelcount == 3)
		{
		   loadLevel= "gamePlayScene 3";
		}
		else if(levelcount == 4)
		{
		   loadLevel= "gamePlayScene 4";
		}
		AsyncOperation async = Application.LoadLevelAsync(loadLevel);
		yield return async;
	}
}
