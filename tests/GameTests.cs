// One test a job, each played as the example plays it: the scenes that Scenes builds, driven
// through the engine stand-in's clicks, frames and meetings of objects.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	public GameTests()
	{
		Engine.Reset();
		// The game's statics outlive a scene, as they would outlive a test.
		PlayerCar_Script.disableControls = false;
		MainMenuController_Script.isFromGamePlay = false;
		GarageCar_Script.freezeCar = false;
	}

	static void Go(string scene)
	{
		Engine.Load(scene);
		Engine.Frame();
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	static bool Drew(string what) => Engine.drawn.Any(d => d.Contains(what));
	static int Happened(string what) => Engine.happened.Count(h => h.Contains(what));
	static GameObject Find(string name) => GameObject.Find(name);

	static void Race(int level, int car)
	{
		PlayerPrefs.SetInt("LevelNumer", level);
		PlayerPrefs.SetInt("SelectedPlayerCar", car);
		Scenes.Start("gamePlayScene " + level, false);
	}

	[Fact]
	public void MainMenuLeadsEverywhereAndBringsMusicBackOnceAfterARace()
	{
		Scenes.Start("mainMenuScene", false);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Engine.Click(600, 600);
		Engine.Click(800, 600);
		Assert.Equal(1, Happened("URL opened: https://play.google.com/store/apps/details?id=com.example.moregames"));
		Assert.Equal(1, Happened("URL opened: market://search?q=com.example.racinggame"));
		Engine.Click(300, 600);
		Assert.Equal("settingsSoundMenu", Engine.scene);
		Go("mainMenuScene");
		Engine.Click(100, 600);
		Assert.Equal("carGarageScene", Engine.scene);

		Engine.happened.Clear();
		MainMenuController_Script.isFromGamePlay = true;
		Go("mainMenuScene");
		Frames(2);
		Assert.Equal(1, Happened("sound played: menuBGMusic"));
		Assert.False(MainMenuController_Script.isFromGamePlay);
	}

	[Fact]
	public void SoundBarsMoveWithinTheirRangeAreSavedAndSetTheVolumes()
	{
		Scenes.Start("settingsSoundMenu", false);
		Engine.Click(300, 460);
		Engine.Click(300, 460);
		Engine.Click(670, 335);
		Assert.Equal(240, PlayerPrefs.GetInt("progressBarWidth_FX"));
		Assert.Equal(0.8f, StartUpSoundController_Script.buttonSound.volume, 3);
		Assert.Equal(300, PlayerPrefs.GetInt("progressBarWidth_Sound"));
		var music = ((StartUpSoundController_Script)Object.FindObjectOfType(typeof(StartUpSoundController_Script))).menuBGMusic;
		Assert.Equal(1f, music.volume, 3);
		for (int i = 0; i < 11; i++) Engine.Click(300, 335);
		Assert.Equal(0, PlayerPrefs.GetInt("progressBarWidth_Sound"));
		Assert.Equal(0f, music.volume, 3);

		Engine.Click(30, 600);
		Assert.Equal("mainMenuScene", Engine.scene);
		Go("settingsSoundMenu");
		Frames(1);
		Assert.True(Drew("Texture [362,465 240x27] progressBarTexture"));
		Assert.True(Drew("Texture [362,340 0x27] progressBarTexture"));
	}

	[Fact]
	public void SlidingGarageChangesTheCarOnlyOnceTheCarOnShowReachesTarget1()
	{
		PlayerPrefs.SetInt("SelectedPlayerCar", 2);
		Scenes.Start("carGarageScene", false);
		Frames(1);
		Assert.NotNull(Find("Car2"));
		Assert.Null(Find("Car1"));
		Engine.Click(940, 340);
		Assert.Null(Find("Car3"));

		Engine.Meet("Car2", "GarageTarget1", false);
		Assert.True(GarageCar_Script.freezeCar);
		Engine.Click(940, 340);
		Assert.NotNull(Find("Car3"));
		Assert.True(Find("Gate").collider.isTrigger);
		Engine.Meet("Car2", "GarageTarget2", false);
		Assert.Null(Find("Car2"));
		Assert.False(Find("Gate").collider.isTrigger);
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedPlayerCar"));

		Engine.Meet("Car3", "GarageTarget1", false);
		Engine.Click(50, 340);
		Engine.Meet("Car3", "GarageTarget2", false);
		Assert.Null(Find("Car3"));
		Assert.NotNull(Find("Car2"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedPlayerCar"));

		Engine.Click(700, 650);
		Assert.Equal("levelScene", Engine.scene);

		PlayerPrefs.SetInt("SelectedPlayerCar", 6);
		Go("carGarageScene");
		Frames(1);
		Assert.False(Drew("nextButtonStyle"));
		Assert.True(Drew("previousButtonStyle"));
		Assert.Equal(0, Happened("exception"));
	}

	[Fact]
	public void CameraGarageGlidesToTheChosenCarAndSavesIt()
	{
		PlayerPrefs.SetInt("SelectedPlayerCar", 3);
		Scenes.Start("carGarageScene", true);
		Assert.Equal(20f, Find("Camera").transform.position.x);
		Engine.Click(940, 340);
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Frames(1);
		Assert.InRange(Find("Camera").transform.position.x, 20.1f, 29.9f);
		Frames(10);
		Assert.Equal(30f, Find("Camera").transform.position.x);
		Engine.Click(50, 340);
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Engine.Click(30, 600);
		Assert.Equal("mainMenuScene", Engine.scene);
	}

	[Fact]
	public void LevelSelectOpensLevel1AndUnlockedLevelsAndExplainsLockedOnes()
	{
		PlayerPrefs.SetInt("UnlockedLevel3", 1);
		Scenes.Start("levelScene", false);
		Assert.True(Drew("Texture [553,150 340x186] lockLevelTexture"));
		Assert.False(Drew("Texture [129,367 340x186] lockLevelTexture"));
		Engine.Click(600, 200);
		Assert.True(Drew("Cross Finish Line atleast 3rd in Level 1"));
		Engine.Click(200, 200);
		Assert.Equal("levelScene", Engine.scene);
		Engine.Click(800, 270);
		Frames(1);
		Assert.False(Drew("Cross Finish Line"));

		Engine.Click(200, 400);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNumer"));
		Assert.Equal("loadingScene", Engine.scene);
		Go("levelScene");
		Engine.Click(200, 200);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumer"));
		Go("levelScene");
		Engine.Click(30, 600);
		Assert.Equal("carGarageScene", Engine.scene);
	}

	[Fact]
	public void LoadingOpensTheRaceOfTheSavedLevel()
	{
		Race(4, 1);
		Scenes.Start("loadingScene", false);
		Assert.Equal("gamePlayScene 4", Engine.scene);
	}

	[Fact]
	public void MoreGamesGoesBack()
	{
		Scenes.Start("moreGamesScene", false);
		Engine.Click(150, 700);
		Assert.Equal("mainMenuScene", Engine.scene);
	}

	[Fact]
	public void CountdownThenClockThenTimeUpEndsTheRace()
	{
		Race(1, 1);
		Assert.True(Drew("\"03\""));
		Frames(50);
		Assert.True(Drew("\"02\""));
		Frames(50);
		Assert.True(Drew("\"01\""));
		Frames(50);
		Assert.True(Drew("\"GO\""));
		Frames(60);
		Assert.True(Drew("\"00:01:"));
		Frames(15000);
		Assert.True(PlayerCar_Script.disableControls);
		Assert.True(Drew("\"1. You  05:00:"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevel2"));
	}

	[Fact]
	public void HudShowsTheChosenCarLapsPositionAndWrongWay()
	{
		Race(1, 3);
		Frames(1);
		Assert.NotNull(Find("PlayerCar3"));
		Assert.Null(Find("PlayerCar1"));
		Assert.Same(Find("PlayerCar3"), ((AI_Script)Find("Enemy_AICar05").GetComponent("AI_Script3")).playerCar);
		Assert.True(Drew("\"0/2\""));
		Engine.Meet("PlayerCar3", "FinishLine", true);
		Assert.True(Drew("\"1/2\""));

		Engine.Meet("PlayerCar3", "1", true);
		Assert.True(Drew("\"1/6\""));
		for (int i = 1; i <= 5; i++)
		{
			Engine.Meet("Enemy_AICar0" + i, "1", true);
			Engine.Meet("Enemy_AICar0" + i, "2", true);
		}
		Assert.True(Drew("\"6/6\""));

		Find("PlayerCar3").transform.position = new Vector3(0, 0, -20);
		Frames(1);
		Assert.True(Drew("\"WRONG WAY\""));
		Find("PlayerCar3").transform.position = new Vector3(0, 0, 10);
		Frames(1);
		Assert.False(Drew("WRONG WAY"));
	}

	[Theory]
	[InlineData(1, 2, "UnlockedLevel2", 1)]
	[InlineData(2, 2, "UnlockedLevel3", 0)]
	[InlineData(3, 0, "UnlockedLevel4", 1)]
	public void PlayersSecondLapEndsTheRaceWithStandingsAndUnlocksByPlace(int level, int enemiesAhead, string unlock, int unlocked)
	{
		Race(level, 1);
		Frames(200);
		for (int i = 1; i <= enemiesAhead; i++)
		{
			Engine.Meet("Enemy_AICar0" + i, "FinishLine", true);
			Engine.Meet("Enemy_AICar0" + i, "FinishLine", true);
		}
		Engine.Meet("PlayerCar1", "FinishLine", true);
		Engine.Meet("PlayerCar1", "FinishLine", true);
		Assert.True(Drew($"\"{enemiesAhead + 1}. You  "));
		Assert.True(Drew("\"6. "));
		Assert.Equal(unlocked, PlayerPrefs.GetInt(unlock));
		Engine.Click(500, 600);
		Assert.Equal("mainMenuScene", Engine.scene);
		Assert.False(PlayerCar_Script.disableControls);

		// In the next race no enemy finishes, so none keeps a time from this one.
		Race(level, 1);
		Frames(200);
		Engine.Meet("PlayerCar1", "FinishLine", true);
		Engine.Meet("PlayerCar1", "FinishLine", true);
		Assert.True(Drew("\"1. You  "));
	}

	[Fact]
	public void PauseFreezesAndSilencesTheRaceThenResumesReplaysOrQuits()
	{
		Race(2, 1);
		Frames(10);
		Engine.happened.Clear();
		Engine.Click(980, 270);
		Frames(5);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0f, ((SoundController_Script)Object.FindObjectOfType(typeof(SoundController_Script))).ESound.volume);
		Assert.True(Drew("resumeButtonSyle"));
		Assert.Equal(1, Happened("interstitial ad asked for"));

		Engine.Click(40, 600);
		Frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.False(PlayerCar_Script.disableControls);
		Assert.Equal(1f, ((SoundController_Script)Object.FindObjectOfType(typeof(SoundController_Script))).ESound.volume);

		Engine.Click(980, 270);
		Engine.Click(400, 600);
		Frames(2);
		Assert.Equal("gamePlayScene 2", Engine.scene);
		Assert.NotNull(Find("AdmobMIRETRA_Interstitial"));

		Engine.happened.Clear();
		Engine.Click(980, 270);
		Engine.Click(800, 600);
		Frames(2);
		Assert.Equal("mainMenuScene", Engine.scene);
		Assert.Equal(1, Happened("sound played: menuBGMusic"));
	}
}
