// The host's part: what the game's scene files would hold, built in code. There is no art: every
// unset skin, style, texture and sound field gets a blank placeholder named after the field.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// Registers the scenes, creates the sound object once, then loads the first scene.
	public static void Start(string firstScene, bool cameraGarage)
	{
		Engine.Register("mainMenuScene", () => Add<MainMenuController_Script>(new GameObject("MainMenu")));
		Engine.Register("settingsSoundMenu", () => Add<settingSoundVolumeController_Script>(new GameObject("Settings")));
		Engine.Register("levelScene", () => Add<LevelController_Script>(new GameObject("LevelSelect")));
		Engine.Register("loadingScene", () => Add<LoadingScript>(new GameObject("Loading")));
		Engine.Register("moreGamesScene", () => Add<MoreGamesController_Script>(new GameObject("MoreGames")));
		Engine.Register("carGarageScene", cameraGarage ? CameraGarage : SlidingGarage);
		for (int level = 1; level <= 4; level++)
			Engine.Register("gamePlayScene " + level, Race);
		Add<StartUpSoundController_Script>(new GameObject("StartUpSound"));
		Engine.Frame();
		Engine.Load(firstScene);
		Engine.Frame();
	}

	static T Add<T>(GameObject go) where T : Component
	{
		T script = (T)go.AddComponent(typeof(T));
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
		{
			if (field.FieldType == typeof(GUIStyle))
				field.SetValue(script, new GUIStyle { name = field.Name });
			else if (field.FieldType == typeof(AudioSource))
			{
				AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
				source.clip = new AudioClip { name = field.Name };
				field.SetValue(script, source);
			}
			else if (new[] { typeof(GUISkin), typeof(Texture) }.Contains(field.FieldType))
			{
				UnityEngine.Object placeholder = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				placeholder.name = field.Name;
				field.SetValue(script, placeholder);
			}
		}
		return script;
	}

	static GameObject Solid(string name, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		go.AddComponent(typeof(Collider));
		return go;
	}

	// The cars drive along z from their spot toward target 1; target 2 lies past the gate.
	static void SlidingGarage()
	{
		GarageController_Script garage = Add<GarageController_Script>(new GameObject("Garage"));
		garage.grageCarsArray = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			garage.grageCarsArray[i] = Solid("Car" + (i + 1), -29.47121f, -11.43495f, -79.96838f);
			Add<GarageCar_Script>(garage.grageCarsArray[i]);
			garage.grageCarsArray[i].SetActive(false);
		}
		Add<GarageTarget1Controller_Script>(Solid("GarageTarget1", 0, 0, -60));
		garage.targetArray = new[] { Solid("Gate", 0, 0, -58) };
		Add<GarageTarget2Controller_Script1>(Solid("GarageTarget2", 0, 0, -40));
	}

	static void CameraGarage()
	{
		GarageController_Script1 garage = Add<GarageController_Script1>(new GameObject("Garage"));
		garage.cameraPosition = new GameObject("Camera");
		garage.cameraTargetPosition = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			garage.cameraTargetPosition[i] = new GameObject("CameraTarget" + (i + 1));
			garage.cameraTargetPosition[i].transform.position = new Vector3(i * 10, 2, -6);
		}
	}

	// The cars start behind the finish line; the checkpoints lie ahead along z.
	static void Race()
	{
		Add<Timer_Script>(new GameObject("Timer"));
		carsController_Script cars = Add<carsController_Script>(new GameObject("CarsController"));
		cars.playerCarArray = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			cars.playerCarArray[i] = Solid("PlayerCar" + (i + 1), 0, 0, -5);
			Add<PlayerCar_Script>(cars.playerCarArray[i]);
			cars.playerCarArray[i].SetActive(false);
		}
		// The AI scripts that carsController_Script.Start looks up on each enemy.
		Type[] ai = { typeof(AI_Script1), typeof(AI_Script), typeof(AI_Script2), typeof(AI_Script3), typeof(AI_Script3) };
		for (int i = 0; i < 5; i++)
			((AI_Script)Solid("Enemy_AICar0" + (i + 1), 0, 0, -10).AddComponent(ai[i])).enemyNumber = i + 1;
		for (int i = 1; i <= 3; i++)
			Solid(i.ToString(), 0, 0, i * 100).tag = "checkPoints";
		Add<FinishLineController_Script>(Solid("FinishLine", 0, 0, 0));
		Add<PauseController_Script>(new GameObject("Pause"));
		Add<SoundController_Script>(new GameObject("RaceSound"));
		Add<AdmobMIRETRA_Interstitial>(new GameObject("intersiional"));
	}
}
