// The start: does the host's part as the editor and the player would. It gives the build's scene
// list, builds the main menu and level 1 in code (objects, the game's components, their Inspector
// fields), then plays through them, printing what the screen shows after each step.
using System;
using System.Linq;
using CinemaDirector;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helpers that create objects in whichever scene Engine is building, find them again and print the
/// screen; Build pairs each scene name with the method that fills it.
/// </summary>
public static class Scene
{
	/// <summary>A new object in the loaded scene, under parent, active or not.</summary>
	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		// A new object is already active, so SetActive(true) changes nothing; SetActive(false)
		// leaves components added later un-awoken until the object or a parent is activated.
		o.SetActive(active);
		return o;
	}

	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		// The component goes on after SetActive, so its Awake runs inside this call only when the
		// object is active in the hierarchy.
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>An object of the loaded scene by name, active or not.</summary>
	public static GameObject Get(string name) { return Engine.objects.First(o => o.name == name); }

	/// <summary>
	/// Searches every object, active or not, in creation order and returns the first T; First
	/// throws when no object has one.
	/// </summary>
	public static T Get<T>() { return Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null); }

	/// <summary>
	/// The order gives the build indices: MainMenu is 0 and level 1 is 1.
	/// </summary>
	public static (string, Action)[] Build = { ("MainMenu", MainMenu), ("level 1", Level1) };

	public static void MainMenu()
	{
		GameObject canvas = Make("Canvas");
		mainMenu m = Make("Menu").AddComponent<mainMenu>();
		m.MM = Make("MM", canvas);
		m.soundon = Make("soundon", m.MM);
		m.soundoff = Make("soundoff", m.MM, false);
		m.lvlselectMenu = Make("lvlselectMenu", canvas, false);
		m.lvlselectMenu2 = Make("lvlselectMenu2", canvas, false);
		Make("lvl1", m.lvlselectMenu);
		m.lvl2 = Make("lvl2", m.lvlselectMenu, false);
		m.lvl3 = Make("lvl3", m.lvlselectMenu, false);
		m.lvl4 = Make("lvl4", m.lvlselectMenu, false);
		m.promode = Make("promode", m.lvlselectMenu, false);
		m.lvl5 = Make("lvl5", canvas, false);
		m.lvl6 = Make("lvl6", m.lvlselectMenu2, false);
		m.lvl7 = Make("lvl7", m.lvlselectMenu2, false);
		m.lvl8 = Make("lvl8", m.lvlselectMenu2, false);
		m.loading = Make("loading", canvas, false);
		// fill and percent are active themselves but show only once loading is activated, since
		// activeInHierarchy checks every parent.
		m.fill = Add<Image>("fill", m.loading);
		m.tx = Add<Text>("percent", m.loading);
	}

	public static void Level1()
	{
		GameObject heli = Make("helicopter");
		heli.tag = "Player";
		heli.AddComponent<Rigidbody>();
		heli.AddComponent<Collider>();
		Add<adMob>("admob").gameObject.tag = "admob";
		GameObject ui = Make("GUI");
		GameObject butn = Make("pickButton", ui, false), dropButn = Make("dropButton", ui, false);

		pickup p = Add<pickup>("pickupZone");
		p.heli = heli;
		p.butn = butn;
		p.pick = 1;
		p.lastpoint = Make("lastpoint");
		p.Ontriiger = Make("pickupMarker");
		p.DestPoint = Make("campMarker", null, false);
		p.cutscene = Add<Cutscene>("pickupCutscene");
		p.voice = Add<Cutscene>("cantPickVoice");

		putDown d = Add<putDown>("camp");
		d.heli = heli;
		d.butn = dropButn;
		// All three slots point at the same pickup, so the camp sees one pickup zone three times.
		d.p1 = d.p2 = d.p3 = p;
		// The drop point is the pickup's DestPoint object, so both scripts read and switch the
		// same marker.
		d.lastpoint = p.DestPoint;
		d.cutscene = Add<Cutscene>("dropCutscene");
		d.cutscene2 = Add<Cutscene>("lastDropCutscene");

		TimerClass t = Add<TimerClass>("timer", ui);
		// The Text is added after TimerClass, so it does not exist yet while TimerClass's Awake
		// runs inside Add, but it does by the first frame's Start.
		t.gameObject.AddComponent<Text>();
		t.timer = 125.7f;
		t.GameOver = Make("gameOver", null, false);

		pausemenu m = Add<pausemenu>("pauseMenu");
		m.GUI = ui;
		m.PM = Make("PM", null, false);
		m.loading = Make("loading", null, false);
		m.fill = Add<Image>("fill", m.loading);
		m.tx = Add<Text>("percent", m.loading);
	}

	/// <summary>What the screen shows: active objects, UI texts and fills, GUI labels.</summary>
	public static string Show()
	{
		var active = Engine.objects.Where(o => o.activeInHierarchy);
		return "scene " + Engine.loadedScene + "\n  active: " + string.Join(", ", active.Select(o => o.name)) +
			"\n  ui: " + string.Join(", ", active.SelectMany(o => new[] {
				o.GetComponent<Text>() == null ? null : o.name + " \"" + o.GetComponent<Text>().text + "\"",
				o.GetComponent<Image>() == null ? null : o.name + " " + o.GetComponent<Image>().fillAmount.ToString("0.00") }).Where(s => s != null)) +
			"\n  gui: " + string.Join(", ", Engine.screen) + "\n  time scale " + Time.timeScale + ", audio paused " + AudioListener.pause;
	}
}

public static class Program
{
	static void Step(string what)
	{
		Console.WriteLine("== " + what);
		Console.WriteLine(Scene.Show());
	}

	public static void Main()
	{
		// Reset clears objects, prefs, input and logs from any earlier run and hands Engine the
		// build list; Open then builds MainMenu at once.
		Engine.Reset(Scene.Build);
		Engine.Open("MainMenu");
		// The first frame runs Start on the menu's behaviours and records their OnGUI output
		// before anything is printed.
		Engine.Frame();
		Step("main menu");
		mainMenu menu = Scene.Get<mainMenu>();
		menu.play();
		Engine.Frame();
		Step("Play pressed: the level select");
		menu.lvl1();
		Engine.Frame();
		Step("level 1 picked: loading");
		string shown = "";
		// Each frame of a pending async load raises progress by 0.25, so 0.25, 0.5, 0.75, then
		// 0.9, and the scene switches only once allowSceneActivation is set; the loop ends when
		// Engine reports level 1 loaded.
		while (Engine.loadedScene != "level 1")
		{
			Engine.Frame();
			Text percent = Scene.Get("percent").GetComponent<Text>();
			// Both scenes have an object named percent, so the scene check keeps level 1's
			// pause-menu percent out; a line prints only when the shown text changes.
			if (Engine.loadedScene == "MainMenu" && percent.text != shown) Console.WriteLine("  loading " + (shown = percent.text) + ", fill " + Scene.Get<Image>().fillAmount);
		}
		Engine.Frame();
		Step("level 1 loaded");
		Collider heli = Scene.Get("helicopter").GetComponent<Collider>();
		// The stubs have no physics, so the host sends OnTriggerEnter with the helicopter's
		// collider to every behaviour of the zone itself.
		Scene.Get("pickupZone").SendMessage("OnTriggerEnter", heli);
		Engine.Frame();
		Step("flown into the pickup zone");
		Scene.Get<pickup>().catchbutn();
		Scene.Get("pickupZone").SendMessage("OnTriggerExit", heli);
		Engine.Frame();
		Step("survivors picked up: pickup cutscene " + Scene.Get<pickup>().cutscene.State);
		Scene.Get("camp").SendMessage("OnTriggerEnter", heli);
		Engine.Frame();
		Step("flown to the camp");
		Scene.Get<putDown>().putdownButn();
		Engine.Frame();
		Step("dropped off: drop cutscene " + Scene.Get<putDown>().cutscene.State);
		Scene.Get<pausemenu>().pauseButn();
		Engine.Frame();
		Step("paused: ads asked " + Scene.Get<adMob>().requests);
		Scene.Get<pausemenu>().resumeButn();
		Engine.Frame();
		Step("resumed");
	}
}
