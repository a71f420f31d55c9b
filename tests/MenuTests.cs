/*
 * Opens the main menu scene and checks its sound toggle, level pages, quitting, and each level
 * button's one-second delay and loading bar. Parallel runs are turned off for the assembly because
 * every test drives the same static Engine, PlayerPrefs and audio state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	static mainMenu Open()
	{
		Engine.Reset(Scene.Build);
		Engine.Open("MainMenu");
		return Scene.Get<mainMenu>();
	}

	[Fact]
	public void MenuSoundPagesAndQuit()
	{
		mainMenu m = Open();
		AudioListener.pause = true;
		Engine.Frame();
		// The first frame stores MusicOn as 1, shows "00%" and unpauses audio.
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
		Assert.Equal("00%", m.tx.text);
		Assert.False(AudioListener.pause);

		m.soundOff();
		Assert.True(m.soundon.activeSelf);
		m.soundOn();
		Assert.True(AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
		Assert.True(m.soundoff.activeSelf && !m.soundon.activeSelf);
		m.soundOff();
		Assert.False(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
		Assert.True(m.soundon.activeSelf && !m.soundoff.activeSelf);

		// Only a value of exactly 1 unlocks a level: lvl3 at 2 stays hidden.
		PlayerPrefs.SetInt("lvl2", 1);
		PlayerPrefs.SetInt("lvl3", 2);
		PlayerPrefs.SetInt("promode", 1);
		PlayerPrefs.SetInt("lvl7", 1);
		m.play();
		Assert.False(m.MM.activeSelf);
		Assert.True(m.lvlselectMenu.activeSelf);
		Assert.Equal(new[] { true, false, false, false, true }, new[] { m.lvl2, m.lvl3, m.lvl4, m.lvl5, m.promode }.Select(o => o.activeSelf));
		m.nxtButn();
		Assert.True(m.lvlselectMenu2.activeSelf && !m.lvlselectMenu.activeSelf);
		Assert.Equal(new[] { false, false, true, false }, new[] { m.lvl5, m.lvl6, m.lvl7, m.lvl8 }.Select(o => o.activeSelf));
		m.backbutn2();
		Assert.True(m.lvlselectMenu.activeSelf && !m.lvlselectMenu2.activeSelf);
		m.backbutn();
		Assert.True(m.MM.activeSelf && !m.lvlselectMenu.activeSelf);

		Engine.Frame();
		Assert.False(Engine.quit);
		Engine.keysDown.Add(KeyCode.Escape);
		Engine.Frame();
		// Escape on the menu quits.
		Assert.True(Engine.quit);
	}

	[Theory]
	[InlineData("lvl1", "level 1")]
	[InlineData("lvl02", "level 2")]
	[InlineData("lvl03", "level 3")]
	[InlineData("lvl04", "level 4")]
	[InlineData("lvl05", "level 5")]
	[InlineData("lvl06", "level 6")]
	[InlineData("lvl07", "level 7")]
	[InlineData("lvl08", "level 8")]
	[InlineData("promode01", "level-promode")]
	public void LevelButtonLoadsItsLevelAfterOneSecond(string button, string level)
	{
		string[] levels = { "level 1", "level 2", "level 3", "level 4", "level 5", "level 6", "level 7", "level 8", "level-promode" };
		Engine.Reset(levels.Select(l => (l, (Action)(() => Scene.Make("in " + l)))).Prepend(Scene.Build[0]).ToArray());
		Engine.Open("MainMenu");
		mainMenu m = Scene.Get<mainMenu>();
		Engine.Frame();
		typeof(mainMenu).GetMethod(button).Invoke(m, null);
		Assert.True(m.loading.activeSelf);
		Assert.True(AudioListener.pause);

		// After 31 frames the text is still "00%"; loading begins on the 32nd frame, one second
		// in.
		Engine.Frame(31);
		Assert.Equal("00%", m.tx.text);
		Engine.Frame();
		// The Select is lazy: its body runs only when ToArray below enumerates it, one frame per
		// step. Each string is therefore read before its frame advances, and the loaded-scene
		// checks come after all five frames.
		var shown = new[] { "0%", "25%", "50%", "75%", "100%" }.Select(_ => {
			string s = m.tx.text + " " + m.fill.fillAmount;
			Engine.Frame();
			return s;
		});
		// Progress climbs 25% a frame with the fill matching, then the level replaces every object
		// in the scene.
		Assert.Equal(new[] { "0% 0", "25% 0.25", "50% 0.5", "75% 0.75", "100% 1" }, shown.ToArray());
		Assert.Equal(level, Engine.loadedScene);
		Assert.Equal(new[] { "in " + level }, Engine.objects.Select(o => o.name));
	}
}
