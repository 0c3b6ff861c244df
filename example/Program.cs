// Plays the engine's part for the game's scripts: builds one scene of them, then takes the
// player's actions typed one a line and prints what changed on the screen (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Build runs before the first listing, so the full screen printed first already includes the
	/// first frame's set-up. The loop ends at the end of input or once Application.hasQuit is set,
	/// either by the quit command or by a script calling Application.Quit.
	/// </summary>
	public static void Main ()
	{
		Build();
		foreach (string seen in Look()) Console.WriteLine(seen);
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null) Do(line);
	}

	// Makes the scene afresh, each script on its own named object wired as in the editor, and
	// plays its first frame.
	public static void Build ()
	{
		// Emptying GameObject.all is what makes a second Build start a fresh scene; scripts'
		// static fields keep their values unless a script's Main or Start sets them again.
		// timeScale goes back to 1 because a paused game leaves it at 0.
		GameObject.all.Clear();
		Time.timeScale = 1;

		Joystick stick = Make<Joystick>("MoveJoystick");
		// Make adds T after the listed types, and the constructor adds Transform first, so the
		// Player holds Transform, Animation, Collider, NewCameraRelativeControl and then
		// GoatScript, in that order.
		GoatScript goat = Make<GoatScript>("Player", typeof(Animation), typeof(Collider), typeof(NewCameraRelativeControl));
		goat.gameObject.GetComponent<NewCameraRelativeControl>().moveJoystick = stick;
		// The Player's collider starts off; the tests expect Ram to turn it on for about a second.
		goat.collider.enabled = false;
		goat.moveJoystick = stick;
		goat.rotateJoystick = Make<Joystick>("RotateJoystick");
		goat.gameQuitText = Make<GUIText>("QuitText");
		goat.lowEnergyText = Picture("LowEnergyText", false);

		Make<StartCameraScript>("Main Camera", typeof(Camera));
		GUIScript hud = Make<GUIScript>("HUD");
		hud.coinText = Make<GUIText>("CoinText");
		hud.milesText = Make<GUIText>("MilesText");
		hud.coinTexture = Make<GUITexture>("CoinIcon");
		hud.mission1Texture = Make<GUITexture>("MissionPicture");
		hud.coinText.enabled = hud.coinTexture.enabled = hud.mission1Texture.enabled = false;
		Make<GUICoin>("CoinCount", typeof(Text));

		CoinScript coin = Make<CoinScript>("Coin", typeof(Renderer), typeof(Collider), typeof(AudioSource), typeof(CoinCollection));
		coin.coinText = Picture("CoinPopup", false);
		coin.coinSound = new AudioClip { name = "coin" };
		ChestScript chest = Make<ChestScript>("Chest", typeof(Animation), typeof(AudioSource));
		chest.chest = Picture("Treasure", false);
		chest.treasure = new AudioClip { name = "treasure" };
		Make<Chest>("ChestBox", typeof(Animation));

		RaceEndLine end = Make<RaceEndLine>("RaceEnd");
		end.panel = Picture("RacePanel", true);
		end.exclamation = Picture("RaceExclamation", false);
		end.text1 = Picture("RaceText1", false);
		end.text2 = Picture("RaceText2", true);
		end.playButton = Picture("PlayButton", false);
		// The end line gets the start line's object itself; after a finished race the tests expect
		// RaceStart to be hidden.
		end.startLine = Make<RaceStartLine>("RaceStart").gameObject;
		RaceTimer race = Make<RaceTimer>("RaceTimer");
		race.timerTextStart = Make<Text>("RaceTimeStart");
		race.timerTextEnd = Make<Text>("RaceTimeEnd");
		Make<RaceCoins>("RaceCoins", typeof(Renderer));

		MazeTimer maze = Make<MazeTimer>("Maze");
		maze.mazeTime = 60;
		maze.timerText = Make<Text>("MazeTime");
		// MazeTimer and MazeEnd share one object for the countdown text and one gate, so either
		// script can hide or show them.
		maze.mazeTimer = maze.timerText.gameObject;
		maze.mazeFailText = Picture("MazeFailText", false);
		maze.endMazeGate = Picture("MazeGate", false);
		maze.player = goat.gameObject;
		MazeEnd exit = Make<MazeEnd>("MazeExit");
		exit.mazeEndGate = maze.endMazeGate;
		exit.completeText = Picture("MazeCompleteText", false);
		exit.mazeTimer = maze.mazeTimer;

		Gate gate = Make<Gate>("Gate");
		gate.panelMat = Picture("GatePanel", true);
		gate.exclamMat = Picture("GateExclamation", false);
		Make<MainGate>("MainGate", typeof(Animation));

		Make<LightScript>("Light").graphicsSlider = Make<Slider>("GraphicsSlider");
		Make<GraphicsSlider>("sliderName", typeof(Slider));

		Make<AdCaller>("AdCaller");
		// The advert covers 0 to 200 across and 0 to 100 down, so a tap at 100,50 hits it and a
		// tap at 300,300 misses.
		Make<AdvertScript>("Advert", typeof(GUITexture)).guiTexture.pixelInset = new Rect(0, 0, 200, 100);

		Make<AnimationTest>("Character", typeof(Animation), typeof(MainStatic));
		Make<umbrella>("Umbrella", typeof(Renderer));
		Make<UIText>("HelpText", typeof(GUIText));

		// One 0.02 s frame runs Main and Start on every script before the first command, so
		// timings seen by the commands start 0.02 s in.
		PlayerLoop.Frame(0.02F);
	}

	// An object holding the given components, then T, which is returned.
	static T Make<T> (string name, params Type[] components) where T : Component
	{
		return (T) new GameObject(name, components).AddComponent(typeof(T));
	}

	/// <summary>
	/// A picture is an object with only a Renderer; its active flag alone decides whether Look
	/// calls it shown.
	/// </summary>
	static GameObject Picture (string name, bool shown)
	{
		GameObject picture = Make<Renderer>(name).gameObject;
		picture.SetActive(shown);
		return picture;
	}

	// Carries out one typed command, then prints what it changed on the screen.
	public static void Do (string line)
	{
		List<string> before = Look();
		// RemoveEmptyEntries keeps doubled spaces from making empty words; an empty line gives no
		// words and falls to the default case.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (word.Length == 0 ? "" : word[0])
			{
				case "wait":
					// Each second is 50 frames of 0.02 s, rounded: "wait 9.26" plays 463 frames.
					// Zero or a negative number plays none.
					for (int frame = (int) Math.Round(Number(word[1]) * 50); frame > 0; frame--) PlayerLoop.Frame(0.02F);
					break;
				case "stick":
					// Only the stick's position is set and no frame is played, so nothing moves
					// until a later wait.
					Active("MoveJoystick").GetComponent<Joystick>().position = new Vector2(Number(word[1]), Number(word[2]));
					break;
				case "key":
					// Enum.Parse throws for a name KeyCode lacks; the catch prints its message.
					Input.keyDown = Enum.Parse<KeyCode>(word[1]);
					PlayerLoop.Frame(0.02F);
					break;
				case "tap":
					Input.touches = new Touch[] { new Touch { position = new Vector2(Number(word[1]), Number(word[2])), phase = TouchPhase.Began } };
					PlayerLoop.Frame(0.02F);
					break;
				case "enter":
					// The Player's collider is passed as the one that entered. Active throws for a
					// hidden target, so hidden objects cannot be entered.
					Active(word[1]).SendMessage("OnTriggerEnter", Active("Player").GetComponent<Collider>());
					break;
				case "bump":
					Active(word[1]).SendMessage("OnCollisionEnter", new Collision());
					Active(word[1]).SendMessage("OnCollisionStay", new Collision());
					break;
				case "press":
					// The named method is called on every script of the object, with no arguments.
					Active(word[1]).SendMessage(word[2]);
					break;
				case "slide":
					Active("GraphicsSlider").GetComponent<Slider>().value = Number(word[1]);
					Active("Light").GetComponent<LightScript>().ChangeShadows(Number(word[1]));
					break;
				case "quit":
					Application.Quit();
					break;
				default:
					// Missing words (an index error) and bad numbers also end up in the catch, so
					// one bad line prints a message and the loop goes on.
					throw new ArgumentException("Unknown command: " + line);
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
		}
		// Input is cleared after every command, even a failed one, so a key or a tap lasts exactly
		// one frame.
		Input.keyDown = KeyCode.None;
		Input.touches = new Touch[0];
		// Only lines that are new since before are printed: a coin going from "Coin shown" to
		// "Coin hidden" prints just "Coin hidden", and lines that disappear print nothing.
		foreach (string seen in Look().Except(before)) Console.WriteLine(seen);
	}

	static float Number (string word)
	{
		// The invariant culture makes "0.5" parse the same under any system locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static GameObject Active (string name)
	{
		// GameObject.Find skips inactive objects, so commands reach only objects that are shown.
		GameObject found = GameObject.Find(name);
		if (found == null) throw new ArgumentException("No active object named " + name);
		return found;
	}

	// What the screen shows: each object shown or hidden, its texts, its clip and the quality level.
	static List<string> Look ()
	{
		List<string> seen = new List<string> { "Quality level " + QualitySettings.GetQualityLevel() };
		foreach (GameObject g in GameObject.all)
		{
			// An object is shown only while it is active and none of its Renderers or GUIElements
			// is disabled; a disabled UI Text does not count, because Text is not a GUIElement.
			bool shown = g.activeSelf && !g.components.Any(c => c is Renderer r && !r.enabled || c is GUIElement e && !e.enabled);
			seen.Add(g.name + (shown ? " shown" : " hidden"));
			foreach (Component c in g.components)
			{
				if (c is GUIText guiText) seen.Add(g.name + " reads \"" + guiText.text + "\"");
				if (c is Text text) seen.Add(g.name + " reads \"" + text.text + "\"");
				if (c is Slider slider) seen.Add(g.name + " at " + slider.value);
				// Animations that have never cross-faded have a null clip and are left out.
				if (c is Animation animation && animation.playing != null) seen.Add(g.name + " plays " + animation.playing);
			}
		}
		return seen;
	}
}
