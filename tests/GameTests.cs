using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time over the stand-in's static state.
public class GameTests
{
	readonly StringWriter printed = new();

	public GameTests()
	{
		GameObject.all.Clear();
		PlayerPrefs.DeleteAll();
		Input.held.Clear();
		Time.timeScale = 1;
		Time.time = 0;
		Application.loadedLevel = null;
		System.Console.SetOut(printed);
	}

	string Drawn(int frames, float deltaTime)
	{
		printed.GetStringBuilder().Clear();
		Program.Frames(frames, deltaTime);
		// The split leaves an empty piece after the final newline, which Skip drops; if nothing
		// was printed, the result is null.
		return printed.ToString().Split('\n').Reverse().Skip(1).FirstOrDefault();
	}

	// Every job, as the example runs them.
	[Fact]
	public void ExampleRunsEveryJob()
	{
		Time.timeScale = 0;
		Program.Main(new[] { "2" });
		Assert.Equal(1, Time.timeScale);
		Assert.StartsWith(@"Ad asked for: Leadbolt web banner, 100
Ad asked for: AppLovin full-screen ad, 100
Unlocked: True True False
Menu, levels shown: True, False
Menu, levels shown: False, True
Level 3 clicked, loading: 
Level 1 clicked, loading: Level1, True, Loading please wait...
[clear] 0
Loaded, overlay shown: False
Entered: Huey, particles, sound: True, True, True
", printed.ToString());
		Assert.Contains("[red] 1\nTen seconds on: Huey: False\n", printed.ToString());
		Assert.EndsWith("[green] 50\nQuit\n", printed.ToString());
	}

	[Fact]
	public void NothingSavedUnlocksOnlyTheFirstLevel()
	{
		Assert.Equal(new[] { true, false, false }, Program.NewMenu().GetComponentsInChildren<LevelButton>().Select(button => button.isEnabled));
	}

	[Fact]
	public void PlayLevelNeedsThePrimaryButtonHeld()
	{
		Program.Click(Program.NewMenu().GetComponentsInChildren<LevelButton>()[0]);
		Assert.Null(Application.loadedLevel);
	}

	[Fact]
	public void OverlayIsSingleAndShownWhileALevelLoadsByIndex()
	{
		var overlay = Program.NewOverlay();
		Assert.False(Program.NewOverlay().gameObject);
		// Loading by index shows the overlay on the next frame, until the host clears
		// isLoadingLevel.
		LoadingScreen.LoadLevel(2);
		Program.Frames(1, 0.02f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(overlay.gameObject && overlay.guiText.enabled && overlay.guiTexture.enabled);
		Application.isLoadingLevel = false;
		Program.Frames(1, 0.02f);
		Assert.False(overlay.guiText.enabled || overlay.guiTexture.enabled);
	}

	[Fact]
	public void HelicopterAnimatesForTenSecondsOnItsFirstEntryOnly()
	{
		var (helicopter, _) = Program.NewLevel();
		var animator = helicopter.body.GetComponent<Animator>();
		Program.Enter(helicopter);
		// Nine one-second frames leave the animation on; the tenth ends it, and entering again
		// does not restart it.
		Program.Frames(9, 1);
		Assert.True(animator.GetBool("Huey"));
		Program.Frames(1, 1);
		Program.Enter(helicopter);
		Assert.False(animator.GetBool("Huey"));
	}

	[Fact]
	public void MineExplodesOnItsFirstEntryOnly()
	{
		var (_, mine) = Program.NewLevel();
		Program.Enter(mine);
		mine.explosionParticle.isPlaying = false;
		Program.Enter(mine);
		Assert.False(mine.explosionParticle.isPlaying);
	}

	[Fact]
	public void FpsCounterReadsEveryTenthFrameInColourBandsAndToggles()
	{
		Program.NewLevel();
		// Nine frames print the initial 0, and the tenth gives the first reading: 17 for frames of
		// 0.06 seconds, which is 16.7 rounded up.
		Assert.Equal("[clear] 0", Drawn(9, 0.06f));
		Assert.Equal("[red] 17", Drawn(1, 0.06f));
		// Although frames are scaled by 0.6 here, frames of 1/30 second still read 30, so the
		// reading follows the frame lengths given.
		Time.timeScale = 0.6f;
		Assert.Equal("[yellow] 30", Drawn(10, 1 / 30f));
		Assert.Equal("[green] 40", Drawn(10, 0.025f));
		Assert.Equal("[blue] -16", Drawn(10, -0.0625f));
		Time.timeScale = 0;
		Assert.Equal("[blue] -16", Drawn(10, 0.5f));
		// Each back quote toggles the counter: the first press hides it, and the second shows the
		// last reading again.
		Input.down.Add(KeyCode.BackQuote);
		Assert.Null(Drawn(1, 0.5f));
		Input.down.Add(KeyCode.BackQuote);
		Assert.Equal("[blue] -16", Drawn(1, 0.5f));
	}
}
