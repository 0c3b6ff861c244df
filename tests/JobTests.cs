/*
 * Drives the example with the same typed commands a player would use, then checks components,
 * saved PlayerPrefs and the console text. The constructor sends Console output to a StringWriter
 * before building, so sounds, ad requests and opened links printed by the scene can be searched
 * afterwards. Times in wait commands play at 50 frames a second on top of the 0.02 s first frame
 * that Build plays. The helpers look objects up among all objects, hidden ones included, so the
 * tests can check pictures that are meant to stay hidden.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts and the stand-in keep statics, so every test starts from cleared PlayerPrefs and a
// fresh scene, and the tests run one at a time.
public class JobTests {

	/// <summary>
	/// This collects everything written to the console from construction on, including what Build's
	/// first frame prints.
	/// </summary>
	StringWriter output = new StringWriter();

	public JobTests ()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Program.Build();
	}

	static void Do (params string[] lines)
	{
		foreach (string line in lines) Program.Do(line);
	}

	static GameObject Object (string name)
	{
		// Unlike Program's Active, this also finds hidden objects, taking the first with the name.
		// A missing name gives null, and Get then throws.
		return GameObject.all.Find(g => g.name == name);
	}

	static T Get<T> (string name) where T : Component
	{
		return Object(name).GetComponent<T>();
	}

	[Fact]
	public void CoinPaysTenOnceHidesAndSpins ()
	{
		// The second enter and the bump check that the coin pays only once: 10, not 20.
		Do("enter Coin", "enter Coin", "bump Coin", "wait 1");
		Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
		Assert.False(Get<Renderer>("Coin").enabled);
		Assert.False(Get<Collider>("Coin").enabled);
		Assert.True(Object("CoinPopup").activeSelf);
		Assert.Contains("Coin plays sound coin", output.ToString());
		Assert.Contains("CoinCollect", output.ToString());
		// 50 degrees a second, for the scene's first frame and one second.
		Assert.Equal(51, Object("Coin").transform.eulerAngles.z, 1);
	}

	[Fact]
	public void CoinIgnoresAnythingButThePlayer ()
	{
		// The new object has its own collider, not the Player's, and it also joins the scene's
		// object list.
		Object("Coin").SendMessage("OnTriggerEnter", new GameObject("Sheep", typeof(Collider)).GetComponent<Collider>());
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.True(Get<Renderer>("Coin").enabled);
	}

	[Fact]
	public void ChestOpensAndPaysFiftyOnce ()
	{
		Do("bump Chest", "bump Chest", "bump ChestBox");
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("ChestLid", Get<Animation>("Chest").playing);
		Assert.True(Object("Treasure").activeSelf);
		// Splitting on the text giving two parts means the treasure sound was printed exactly once
		// across both bumps.
		Assert.Equal(2, output.ToString().Split("Chest plays sound treasure").Length);
		Assert.Equal("ChestWobble", Get<Animation>("ChestBox").playing);
	}

	[Fact]
	public void HudShowsCountsThenTheIconAndTheMissionPicture ()
	{
		Assert.Equal(40, Get<GUIText>("CoinText").fontSize);
		Assert.Equal("x 0", Get<GUIText>("CoinText").text);
		Assert.Equal("Goat Miles: 0", Get<GUIText>("MilesText").text);
		// Counting Build's frame, the scene is 15.92 s in here and 16.12 s in after the next wait,
		// so the icon and count text switch on between those times. The mission picture is still
		// off at 19.92 s and on by 20.42 s.
		Do("enter Coin", "wait 15.9");
		Assert.Equal("10", Get<Text>("CoinCount").text);
		Assert.False(Get<GUITexture>("CoinIcon").enabled || Get<GUIText>("CoinText").enabled);
		Do("wait 0.2");
		Assert.True(Get<GUITexture>("CoinIcon").enabled && Get<GUIText>("CoinText").enabled);
		Do("wait 3.8");
		Assert.False(Get<GUITexture>("MissionPicture").enabled);
		Do("wait 0.5");
		Assert.True(Get<GUITexture>("MissionPicture").enabled);
	}

	[Fact]
	public void GoatIdlesEatsWalksAndRuns ()
	{
		Animation goat = Get<Animation>("Player");
		// The goat is at idleBreathe 1.02 s in and at idleEat by 4.52 s.
		Do("wait 1");
		Assert.Equal("idleBreathe", goat.playing);
		Do("wait 3.5");
		Assert.Equal("idleEat", goat.playing);
		// Half a push gives a speed of 0.5 × 6 = 3 and a walk; a full push gives 6 and a run.
		Do("stick 0.5 0", "wait 1");
		Assert.Equal("walk", goat.playing);
		Do("stick 1 0", "wait 1");
		Assert.Equal("run", goat.playing);
	}

	[Fact]
	public void DistanceGrowsPastHalfAPushIsSavedAndKeptOnRestart ()
	{
		// A push of 0.4 (speed 2.4) adds no distance. Prefs are not cleared before the second
		// Build, so the saved distance is read back.
		Do("stick 0.4 0", "wait 2");
		Assert.Equal(0, Get<GoatScript>("Player").distanceTravelled);
		Do("stick 1 0", "wait 12");
		Assert.Equal(1.0, PlayerPrefs.GetFloat("Distance"), 1);
		Program.Build();
		Assert.Equal(1.0, Get<GoatScript>("Player").distanceTravelled, 1);
		Assert.Equal("Goat Miles: 1", Get<GUIText>("MilesText").text);
	}

	[Fact]
	public void RamHoldsTheColliderOneSecondAndButtonsSetAbilities ()
	{
		// The ram keeps the collider on at 0.9 s, and it is off again by 1.1 s.
		Do("press Player Ram", "wait 0.9");
		Assert.True(Get<Collider>("Player").enabled);
		Assert.Equal("ramAttack", Get<Animation>("Player").playing);
		Do("wait 0.2");
		Assert.False(Get<Collider>("Player").enabled);
		Do("press Player SetJumpAbility");
		Assert.Equal(1, GoatScript.currentAbility);
		Do("press Player SetRunAbility");
		Assert.Equal(2, GoatScript.currentAbility);
	}

	[Fact]
	public void WalkingTwentyRequestsAnAdThenShowsLowEnergy ()
	{
		// With AdCaller hidden, its timed requests stop, so the one new request comes from walking
		// alone.
		Object("AdCaller").SetActive(false);
		int requests = AdmobAd.Instance().interstitialRequests;
		Do("stick 1 0", "wait 200.5");
		Assert.Equal(requests + 1, AdmobAd.Instance().interstitialRequests);
		Assert.False(Object("LowEnergyText").activeSelf);
		Do("wait 0.7");
		Assert.True(Object("LowEnergyText").activeSelf);
	}

	[Fact]
	public void EscapePausesATapPlaysOnAndEscapeWhilePausedQuits ()
	{
		// Each key command plays one frame. The first Escape pauses, and the tap resumes play at
		// timeScale 1. Of the last two Escapes, the first pauses again and the second, coming
		// while paused, quits.
		Do("key Escape", "wait 1");
		Assert.StartsWith("Stop Being A Goat", Get<GUIText>("QuitText").text);
		Assert.Equal(0, Time.timeScale);
		Do("tap 500 500", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Application.hasQuit);
		Do("key Escape", "key Escape");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void RaceTimesStartToEndSavesTheBestAndResets ()
	{
		// 463 frames of 0.02 s show as "09.26" on both timer texts.
		Do("enter RaceStart", "wait 9.26");
		Assert.Equal("09.26", Get<Text>("RaceTimeStart").text);
		Assert.Equal("09.26", Get<Text>("RaceTimeEnd").text);
		Do("enter RaceEnd", "wait 0.3");
		Assert.Equal(9.26, PlayerPrefs.GetFloat("RaceBest"), 2);
		Assert.False(Object("RacePanel").activeSelf || Object("RaceText2").activeSelf || Object("RaceStart").activeSelf);
		Assert.True(Object("RaceExclamation").activeSelf && Object("RaceText1").activeSelf && Object("PlayButton").activeSelf);
		Assert.False(Object("RaceCoins").activeSelf);
		Do("press RaceTimer ResetTimer");
		Assert.Equal(0, RaceTimer.timer);
		Assert.Equal("00", Get<Text>("RaceTimeStart").text);
	}

	[Fact]
	public void SlowerRaceKeepsTheBestAndFasterReplacesIt ()
	{
		// The best time is saved before Build, so the race scripts read 11 when they start. The
		// 12.5 s race then leaves it, and the 3 s race replaces it.
		PlayerPrefs.SetFloat("RaceBest", 11);
		Program.Build();
		Do("enter RaceStart", "wait 12.5");
		Assert.Equal("12.5", Get<Text>("RaceTimeStart").text);
		Assert.Equal("12.5", Get<Text>("RaceTimeEnd").text);
		Do("enter RaceEnd", "wait 0.3");
		Assert.Equal(11, PlayerPrefs.GetFloat("RaceBest"));
		Program.Build();
		Do("enter RaceStart", "wait 3", "enter RaceEnd", "wait 0.3");
		Assert.Equal(3, PlayerPrefs.GetFloat("RaceBest"), 2);
	}

	[Fact]
	public void MazeCountsDownAndEndsInTime ()
	{
		// Of 60 s, 45.7 s are left after 14.3 s, and the text shows 46.
		Do("press Maze StartTimer", "wait 14.3");
		Assert.Equal("00:00:46", Get<Text>("MazeTime").text);
		Assert.Equal(1, PlayerPrefs.GetInt("MazeActive"));
		Do("enter MazeExit");
		Assert.True(Object("MazeCompleteText").activeSelf);
		Assert.False(Object("MazeTime").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("MazeActive"));
		// A run after a finished one counts down again and can fail.
		Do("press Maze StartTimer", "wait 61");
		Assert.True(Object("MazeFailText").activeSelf);
	}

	[Fact]
	public void MazeExitDoesNothingOnceTheTimeRunsOut ()
	{
		// Waiting 61 s passes the 60 s given in Build, so the maze fails before the exit is
		// entered.
		Do("press Maze StartTimer", "wait 61");
		Assert.True(Object("MazeFailText").activeSelf && Object("MazeGate").activeSelf);
		Do("enter MazeExit");
		Assert.False(Object("MazeCompleteText").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("MazeActive"));
	}

	[Fact]
	public void GateSavesItsMissionAndMainGateOpensForCityOne ()
	{
		Do("enter Gate");
		Assert.Equal(1, PlayerPrefs.GetInt("GateMission"));
		Assert.False(Object("GatePanel").activeSelf);
		Assert.True(Object("GateExclamation").activeSelf);
		Assert.Equal("GateClosed", Get<Animation>("MainGate").playing);
		// City is saved directly here; one frame later MainGate reads it and opens.
		PlayerPrefs.SetInt("City", 1);
		Do("wait 0.02");
		Assert.Equal("GateOpen", Get<Animation>("MainGate").playing);
	}

	[Fact]
	public void SliderSetsQualityLevelsAndUpdateGraphicsSyncsIt ()
	{
		// DeleteAll ran before Build, so this key must have been saved by a script during the
		// first frame.
		Assert.True(PlayerPrefs.HasKey("Graphics"));
		Assert.Same(Get<Slider>("sliderName"), Get<GraphicsSlider>("sliderName").graphicsSlider);
		// A slider value of 2 gives level 3, 1 gives 1 and 0 gives 0; 5 leaves both the level and
		// the saved value at 1.
		Do("slide 2");
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Do("slide 1");
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Do("slide 5");
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(1, PlayerPrefs.GetFloat("Graphics"));
		Do("press Light UpdateGraphics");
		Assert.Equal(1, Get<Slider>("GraphicsSlider").value);
		Do("slide 0");
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.Equal(0, PlayerPrefs.GetFloat("Graphics"));
	}

	[Fact]
	public void AdCallerRequestsAnInterstitialEverySixtySeconds ()
	{
		int requests = AdmobAd.Instance().interstitialRequests;
		// Scene time here is 59.52 s with no request yet, then 60.52 s with one and 120.52 s with
		// two.
		Do("wait 59.5");
		Assert.Equal(requests, AdmobAd.Instance().interstitialRequests);
		Do("wait 1");
		Assert.Equal(requests + 1, AdmobAd.Instance().interstitialRequests);
		Do("wait 60");
		Assert.Equal(requests + 2, AdmobAd.Instance().interstitialRequests);
	}

	[Fact]
	public void AdvertOpensItsStorePageOnlyForATapOnIt ()
	{
		Do("tap 300 300");
		Assert.DoesNotContain("Opening", output.ToString());
		Do("tap 100 50");
		Assert.Contains("Opening https://play.google.com/store/apps/details?id=", output.ToString());
	}

	[Fact]
	public void KeysPickLoopingClipsAndTheUmbrellaShowsOnlyWithItsClips ()
	{
		Animation character = Get<Animation>("Character");
		string[] clips = { "Idle", "Walk", "Cheer", "IdleUmbrella", "WalkUmbrella" };
		Assert.Equal(WrapMode.Loop, character.wrapMode);
		Assert.StartsWith("- 1 Key(Idle) / 2 Key(Walk)", Get<GUIText>("HelpText").text);
		// Keys go from 5 down to 1, so the umbrella is checked while shown (keys 5 and 4) and then
		// after it hides.
		for (int key = 5; key >= 1; key--)
		{
			Do("key Alpha" + key);
			Assert.Equal(clips[key - 1], character.playing);
			Assert.Equal(-1, character[clips[key - 1]].layer);
			Assert.Equal(key >= 4, Get<Renderer>("Umbrella").enabled);
		}
	}
}
