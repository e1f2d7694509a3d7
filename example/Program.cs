// The host's part: builds the scenes on the stand-in engine, drives them, prints what a player sees.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// The test passes 2 here and expects the first two levels unlocked.
		if (args.Length > 0) PlayerPrefs.SetInt("currentLevel", int.Parse(args[0]));
		Application.quitting += () => Console.WriteLine("Quit");
		var overlay = NewOverlay();
		var menu = NewMenu();
		var buttons = menu.GetComponentsInChildren<LevelButton>();
		Print("Unlocked", string.Join(" ", buttons.Select(button => button.isEnabled)));
		Print("Menu, levels shown", menu.mainMenuList.activeSelf, menu.levelsList.activeSelf);
		menu.ShowLevelsSelect();
		Print("Menu, levels shown", menu.mainMenuList.activeSelf, menu.levelsList.activeSelf);
		// A click loads nothing unless the primary button is held; even when it is held, the
		// locked third button leaves loadedLevel null.
		Input.held.Add("mouse 0");
		Click(buttons[2]);
		Print("Level 3 clicked, loading", Application.loadedLevel);
		// Loading removes every object not kept, so the overlay outlives the menu.
		Click(buttons[0]);
		Print("Level 1 clicked, loading", Application.loadedLevel, overlay.guiText.enabled, overlay.guiText.text);

		var (helicopter, mine) = NewLevel();
		var animator = helicopter.body.GetComponent<Animator>();
		// The load ends only once the host has built the level, and the next frame hides the
		// overlay.
		Application.isLoadingLevel = false;
		Frames(1, 0.02f);
		Print("Loaded, overlay shown", overlay.guiText.enabled);
		for (int entry = 0; entry < 2; entry++)
		{
			Enter(helicopter);
			Enter(mine);
			Print("Entered: Huey, particles, sound", animator.GetBool("Huey"), mine.explosionParticle.isPlaying, mine.GetComponent<AudioSource>().isPlaying);
		}
		Frames(10, 1);
		Print("Ten seconds on: Huey", animator.GetBool("Huey"));
		Frames(10, 0.02f);
		// The back quote hides the counter, so its last frame prints no label before Quit.
		Input.down.Add(KeyCode.BackQuote);
		Frames(1, 0.02f);
		menu.ExitGame();
	}

	static void Print(string what, params object[] values) => Console.WriteLine(what + ": " + string.Join(", ", values));

	/// <summary>
	/// SendMessage looks the handler up on the button's type, then on its base type.
	/// </summary>
	public static void Click(LevelButton button) => button.gameObject.SendMessage("OnMouseDown");

	public static void Enter(Component thing) => thing.gameObject.SendMessage("OnTriggerEnter", new Collider());

	public static LoadingScreen NewOverlay()
	{
		var overlay = new GameObject("Loading").AddComponent<LoadingScreen>();
		overlay.texture = new Texture2D();
		overlay.font = new Font();
		// Adding a component runs no Awake here, so Awake is sent by hand once the texture and
		// font are set.
		overlay.gameObject.SendMessage("Awake");
		return overlay;
	}

	public static LevelsManager NewMenu()
	{
		var menu = new GameObject("Menu").AddComponent<LevelsManager>();
		menu.mainMenuList = new GameObject("Main menu");
		menu.levelsList = new GameObject("Level list");
		// Only the level list hangs under the menu, so GetComponentsInChildren finds the buttons
		// in level order.
		menu.levelsList.transform.parent = menu.transform;
		for (int level = 1; level <= 3; level++)
		{
			var button = new GameObject("Level " + level).AddComponent<LevelButton>();
			button.levelName = "Level" + level;
			button.transform.parent = menu.levelsList.transform;
		}
		menu.gameObject.SendMessage("Start");
		return menu;
	}

	public static (Helicopter, MineExploder) NewLevel()
	{
		var helicopter = new GameObject("Helicopter").AddComponent<Helicopter>();
		helicopter.body = new GameObject("Body").AddComponent<Animator>().transform;
		var mine = new GameObject("Mine").AddComponent<MineExploder>();
		mine.explosionParticle = mine.gameObject.AddComponent<ParticleSystem>();
		mine.gameObject.AddComponent<AudioSource>();
		var counter = new GameObject("FPS").AddComponent<SmartFPS>();
		counter.style = new GUIStyle();
		SendAll("Start");
		return (helicopter, mine);
	}

	static void SendAll(string message)
	{
		// This is a snapshot, since handlers may add or remove objects while the message goes out.
		foreach (var live in GameObject.all.ToArray()) live.SendMessage(message);
	}

	public static void Frames(int count, float deltaTime)
	{
		for (int frame = 0; frame < count; frame++)
		{
			// Ten frames of 1 at scale 1 add 10 to Time.time, and at scale 0 time stands still.
			Time.time += Time.deltaTime = deltaTime * Time.timeScale;
			SendAll("Update");
			SendAll("OnGUI");
			// A key press counts for one frame.
			Input.down.Clear();
		}
	}
}
