/*
 * Checks timers and game-ending scripts: countdown and count-up clocks, the game-over and
 * level-clear screens, the fire timer, the pause menu, crash handlers and nitro. The constructor
 * registers the first two build scenes plus a level 2 scene that makes one object. It also adds an
 * ad object whose requests the tests count, and a physics model tagged "ss" that the crash and
 * nitro scripts act on.
 */
using System;
using BelvaLia.Controllers;
using BelvaLia.PhysicsModel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Filled;

public class TimerTests
{
	readonly HelicopterPhysicsModel model;

	public TimerTests()
	{
		Engine.Reset(Scene.Build[0], Scene.Build[1], ("level 2", () => Scene.Make("in level 2")));
		Scene.Add<adMob>("admob").gameObject.tag = "admob";
		model = Scene.Add<HelicopterPhysicsModel>("model");
		model.gameObject.tag = "ss";
	}

	[Fact]
	public void CountdownShowsTimeTurnsGreenAndEndsTheGameOnce()
	{
		TimerClass t = Add<TimerClass>();
		Text text = t.gameObject.AddComponent<Text>();
		t.timer = 125.7f;
		Engine.Frame();
		// Shown as minutes:seconds with the seconds rounded down, so 125.7 reads 2:05; the timer
		// loses dt each frame.
		Assert.Equal("2:05", text.text);
		Assert.Equal(125.7f - 1f / 32, t.timer, 4);
		t.timer = 50.01f;
		Engine.Frame();
		// The colour lags a frame: it is white on the frame that reads 50.01 and green on the
		// next, which shows 0:49.
		Assert.Equal(new Color(255, 255, 255), text.color);
		Engine.Frame();
		Assert.Equal(new Color32(50, 150, 0, 255), text.color);
		Assert.Equal("0:49", text.text);
		t.timer = 0.01f;
		Engine.Frame(2);
		Active(true, t, "GameOver");
		// Running out shows GameOver, writes the GameOver pref and disables the timer's own
		// object.
		Assert.False(t.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		PlayerPrefs.SetInt("GameOver", 0);
		t.gameObject.SetActive(true);
		Engine.Frame();
		// Re-enabled after running out, the timer hides itself again but leaves the pref at 0.
		Assert.False(t.gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
	}

	[Fact]
	public void GameOverScreenStopsTheGameAndTheCountUpShowsItsLastTime()
	{
		gameoverEnableScript g = Scene.Make("gameOver", null, false).AddComponent<gameoverEnableScript>();
		g.GUI = Scene.Make("GUI");
		g.GOM = Scene.Make("GOM", null, false);
		TimerClassCountUp u = Add<TimerClassCountUp>();
		u.game = g;
		u.tx.AddComponent<Text>();
		u.timer = 74.95f;
		Engine.Frame(3);
		// The count-up shows nothing until the game-over object is active.
		Assert.Equal("", u.tx.GetComponent<Text>().text);
		g.gameObject.SetActive(true);
		Engine.Frame(2);
		Assert.Equal("1:15", u.tx.GetComponent<Text>().text);
		// Only 3 of the 5 frames were counted, because counting stops once game over begins; 75.04
		// shows 1:15.
		Assert.Equal(74.95f + 3f / 32, u.timer, 4);
		Assert.True(g.GO);
		// Game over asks for one ad, stops time and audio, and swaps GUI for GOM.
		Assert.Equal(1, Scene.Get<adMob>().requests);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(g.GUI.activeSelf);
		Assert.True(g.GOM.activeSelf);
	}

	[Fact]
	public void LevelClearScreenStopsTheGame()
	{
		nextLevelEnableScript n = Add<nextLevelEnableScript>();
		Engine.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Active(true, n, "NM");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));
	}

	[Fact]
	public void FireTimerEndsTheGameAfterSixtySeconds()
	{
		firetimer f = Add<firetimer>();
		Engine.Frame(1919);
		// One frame short of 60 s the fire meter reads 1/32, the length of one frame.
		Assert.Equal(1f / 32, f.fire.value);
		Active(false, f, "gameovrscript");
		Engine.Frame();
		Active(true, f, "gameovrscript");
	}

	[Fact]
	public void PauseMenuPausesResumesRestartsAndLoadsTheNextLevel()
	{
		PlayerPrefs.SetInt("MusicOn", 0);
		Engine.Open("level 1");
		pausemenu m = Scene.Get<pausemenu>();
		Engine.Frame();
		// MusicOn 0 keeps audio paused on the level.
		Assert.True(AudioListener.pause);
		Assert.Equal("00%", m.tx.text);
		m.pauseButn();
		Assert.Equal(0, Time.timeScale);
		Assert.True(m.PM.activeSelf && !m.GUI.activeSelf && AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		Assert.Equal(1, Scene.Get<adMob>().requests);
		m.resumeButn();
		Assert.Equal(1, Time.timeScale);
		Assert.True(!m.PM.activeSelf && m.GUI.activeSelf && !AudioListener.pause);
		PlayerPrefs.SetInt("Pause", 0);
		m.pauseButn();
		// After the pref was cleared, a second pause leaves Pause at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));

		m.restartbutn();
		Engine.Frame();
		Assert.Equal("level 1", Engine.loadedScene);
		// Restart reloads level 1 with a new pausemenu, at normal time scale.
		Assert.NotSame(m, m = Scene.Get<pausemenu>());
		Assert.Equal(1, Time.timeScale);
		m.mainmenuButn();
		Engine.Frame();
		Assert.Equal("MainMenu", Engine.loadedScene);

		Engine.Open("level 1");
		m = Scene.Get<pausemenu>();
		Engine.Frame();
		m.pauseButn();
		m.nextlevelButn();
		Assert.Equal(2, Scene.Get<adMob>().requests);
		Assert.True(m.loading.activeSelf);
		// The loading screen waits one second, climbs to 100% over 4 frames, then loads level 2 on
		// the next frame.
		Engine.Frame(32);
		Assert.Equal("0%", m.tx.text);
		Engine.Frame(4);
		Assert.Equal("100%", m.tx.text);
		Assert.Equal(1, m.fill.fillAmount);
		Engine.Frame();
		Assert.Equal("level 2", Engine.loadedScene);
	}

	[Fact]
	public void CrashesCutTheEngineAndEndTheGame()
	{
		destroy d = Add<destroy>();
		model.EngineForce = 3;
		Engine.Frame();
		d.gameObject.SendMessage("OnTriggerEnter", Scene.Add<Collider>("tree"));
		Engine.Frame();
		// An untagged tree leaves the engine force alone.
		Assert.Equal(3, model.EngineForce);
		GameObject hit = Scene.Make("rock");
		hit.tag = "hit";
		d.gameObject.SendMessage("OnTriggerEnter", hit.AddComponent<Collider>());
		Assert.True(d.aud.isPlaying);
		Engine.Frame(3);
		// A "hit" object starts the crash sound, and three frames later the engine force is 0.
		Assert.Equal(0, model.EngineForce);
		Engine.Frame(159);
		Active(false, d, "Gameover");
		Engine.Frame();
		// Gameover shows on the 163rd frame after the hit.
		Active(true, d, "Gameover");

		GameObject heli = Scene.Make("heli");
		heli.tag = "Player";
		heli.AddComponent<HelicopterPlayerController>();
		heliDestroySolidSurface s = Add<heliDestroySolidSurface>(heli);
		s.cam = Scene.Make("camera");
		s.cam.AddComponent<FollowTargetCamera>();
		s.aud.Play();
		model.EngineForce = 0.5f;
		s.gameObject.SendMessage("OnCollisionEnter", new Collision(heli));
		model.EngineForce = 0;
		s.gameObject.SendMessage("OnCollisionEnter", new Collision(hit));
		// Neither a heli collision at force 0.5 nor a non-heli collision at force 0 ends the
		// flight.
		Active(false, s, "pp", "pp2", "pp3", "pp4");
		Assert.True(s.aud.isPlaying);
		s.gameObject.SendMessage("OnCollisionEnter", new Collision(heli));
		// A heli collision at zero force shows the four pp objects, stops the audio, and disables
		// the controller and follow camera.
		Active(true, s, "pp", "pp2", "pp3", "pp4");
		Assert.False(s.aud.isPlaying);
		Assert.False(heli.GetComponent<HelicopterPlayerController>().enabled);
		Assert.False(s.cam.GetComponent<FollowTargetCamera>().enabled);

		heliDestroy h = Add<heliDestroy>(heli);
		h.cam = s.cam;
		h.aud.Play();
		model.EngineForce = 5;
		Engine.Frame();
		h.gameObject.SendMessage("OnTriggerEnter", heli.AddComponent<Collider>());
		// The trigger cuts engine force at once, shows pp and stops audio; GameOver follows 32
		// frames later.
		Assert.Equal(0, model.EngineForce);
		Active(true, h, "pp");
		Assert.False(h.aud.isPlaying);
		Engine.Frame(31);
		Active(false, h, "GameOver");
		Engine.Frame();
		Active(true, h, "GameOver");
	}

	[Fact]
	public void NitroDrainsAndRefillsItsMeter()
	{
		nos n = Add<nos>();
		Engine.Frame();
		// nos finds the model by its "ss" tag on its first frame.
		Assert.Same(model, n.heli);
		n.speedUp();
		Assert.True(n.aud.isPlaying);
		Engine.Frame(32);
		// While boosting at speed 5, the meter drains 0.1 a second.
		Assert.Equal(0.9f, n.nosbutn.fillAmount, 5);
		Assert.Equal(5, model.speed);
		Engine.Frame(256);
		Assert.Equal(0.1f, n.nosbutn.fillAmount, 5);
		// By the time the meter is down to 0.1, speed is back at 2.5.
		Assert.Equal(2.5f, model.speed);
		Engine.Frame(33);
		model.speed = 1;
		Engine.Frame(10);
		// A speed set after the meter runs out stays as set.
		Assert.Equal(1, model.speed);
		n.speedDown();
		// speedDown restores speed 2.5 and stops the sound.
		Assert.Equal(2.5f, model.speed);
		Assert.False(n.aud.isPlaying);
		Engine.Frame(16);
		Assert.Equal(0.096875f, n.nosbutn.fillAmount, 5);
		Engine.Frame(200);
		Assert.Equal(10, n.tym);
	}
}
