/*
 * Checks the helicopter's mission zones: pick-ups, camp drop-offs, landing pads, survivor drops,
 * markers and the death zone. The constructor builds a helicopter tagged Player with a Rigidbody
 * and collider, an untagged rock collider and an ad object. Zone fills a behaviour's fields
 * through Filled.Add, using that helicopter. Triggers are sent as messages followed by one frame.
 * A frozen helicopter is one whose Rigidbody is kinematic, and FreedAfter times the freeze in
 * frames.
 */
using System.Linq;
using CinemaDirector;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Filled;

public class MissionTests
{
	readonly GameObject heli;
	/// <summary>
	/// player carries the Player tag through heli; rock has no tag and shows that zones ignore
	/// untagged colliders.
	/// </summary>
	readonly Collider player, rock;

	public MissionTests()
	{
		Engine.Reset();
		heli = Scene.Make("heli");
		heli.tag = "Player";
		heli.AddComponent<Rigidbody>();
		player = heli.AddComponent<Collider>();
		rock = Scene.Add<Collider>("rock");
		Scene.Add<adMob>("admob").gameObject.tag = "admob";
	}

	T Zone<T>() where T : MonoBehaviour, new() { return Filled.Add<T>(heli); }

	bool Frozen { get { return heli.GetComponent<Rigidbody>().isKinematic; } }

	static void Trigger(Component zone, string message, Collider who)
	{
		zone.gameObject.SendMessage(message, who);
		Engine.Frame();
	}

	/// <summary>
	/// The button follows only the Player collider; the rock entering or leaving changes nothing.
	/// </summary>
	void ButtonWhilePlayerInside(Component zone, string button = "butn")
	{
		Trigger(zone, "OnTriggerEnter", rock);
		Active(false, zone, button);
		Trigger(zone, "OnTriggerEnter", player);
		Active(true, zone, button);
		Trigger(zone, "OnTriggerExit", rock);
		Active(true, zone, button);
		Trigger(zone, "OnTriggerExit", player);
		Active(false, zone, button);
	}

	void FreedAfter(float seconds)
	{
		Assert.True(Frozen);
		// Frozen for exactly seconds * 32 frames: for 15 s it is still frozen after 479 frames and
		// free on the 480th.
		Engine.Frame((int)(seconds * 32) - 1);
		Assert.True(Frozen);
		Engine.Frame();
		Assert.False(Frozen);
	}

	/// <summary>A pick-up swapped the markers, hid the button and played the cutscene.</summary>
	static void Caught(MonoBehaviour zone)
	{
		Active(false, zone, "lastpoint", "Ontriiger", "butn");
		Active(true, zone, "DestPoint");
		// Each zone keeps its cutscene in a field named cutscene, read by reflection because the
		// zone types differ.
		Assert.Equal(CutsceneState.Playing, ((Cutscene)zone.GetType().GetField("cutscene").GetValue(zone)).State);
	}

	[Fact]
	public void PickupCatchesAtPickOneAndRefusesAtZero()
	{
		pickup p = Zone<pickup>();
		p.pick = 1;
		Engine.Frame();
		ButtonWhilePlayerInside(p);
		Trigger(p, "OnTriggerEnter", player);
		p.catchbutn();
		Caught(p);
		// Catching uses up the single pick.
		Assert.Equal(0, p.pick);
		FreedAfter(15);
		Active(false, p, "butn");

		p.catchbutn();
		// With pick at 0, a catch logs "Cant Pick" and plays the voice cutscene without freezing.
		Assert.Equal("Cant Pick", Engine.log.Last());
		Assert.Equal(CutsceneState.Playing, p.voice.State);
		Assert.False(Frozen);
		p.lastpoint.SetActive(true);
		p.butn.SetActive(true);
		p.putdownButn();
		Assert.Equal(1, p.pick);
		Active(false, p, "lastpoint", "butn");

		// pick acts like pickup but has no pick counter.
		pick k = Zone<pick>();
		Engine.Frame();
		ButtonWhilePlayerInside(k);
		Trigger(k, "OnTriggerEnter", player);
		k.catchbutn();
		Caught(k);
		FreedAfter(15);
		Active(false, k, "butn");
		k.lastpoint.SetActive(true);
		k.putdownButn();
		Active(false, k, "lastpoint", "butn");
	}

	[Fact]
	public void CampDropOffsThirdFreezesAndRepeats()
	{
		putDown d = Zone<putDown>();
		pickup[] p = { d.p1 = Zone<pickup>(), d.p2 = Zone<pickup>(), d.p3 = Zone<pickup>() };
		Engine.Frame();
		ButtonWhilePlayerInside(d);
		for (int i = 1; i <= 4; i++)
		{
			// Each drop sets every linked pickup's pick back to 1.
			foreach (pickup x in p) x.pick = 0;
			d.lastpoint.SetActive(true);
			d.butn.SetActive(true);
			d.putdownButn();
			Assert.All(p, x => Assert.Equal(1, x.pick));
			Active(false, d, "lastpoint", "butn");
			Assert.Equal(CutsceneState.Playing, d.cutscene.State);
			// count stops at 2; from the third drop on, the second cutscene plays and the
			// helicopter freezes for 10 seconds.
			Assert.Equal(i > 2 ? CutsceneState.Playing : CutsceneState.Inactive, d.cutscene2.State);
			Assert.Equal(System.Math.Min(i, 2), d.count);
			if (i > 2) FreedAfter(10);
			else Assert.False(Frozen);
		}
	}

	[Fact]
	public void ProModePickupMovesTheCampAndDropOffAddsCountAndTime()
	{
		count c = Scene.Add<count>("count");
		c.canpick = 1;
		pickup_promode p = Zone<pickup_promode>();
		p.dot = Enumerable.Range(0, 6).Select(i => Scene.Make("dot" + i).transform).ToArray();
		for (int i = 0; i < 6; i++) p.dot[i].position = new Vector3(i + 1, 0, 0);
		p.pik1 = Zone<pickup>().gameObject;
		p.pik2 = Zone<pickup>().gameObject;
		p.pik3 = Zone<pickup>().gameObject;
		putDown_promode d = Zone<putDown_promode>();
		d.txt.AddComponent<Text>();
		d.t = Scene.Add<TimerClass>("timer");
		d.t.gameObject.AddComponent<Text>();
		d.t.timer = 100;
		Engine.Frame();
		// Both promode zones find the same count object on their first frame and share canpick
		// through it.
		Assert.Same(c, p.cc);
		Assert.Same(c, d.cc);
		ButtonWhilePlayerInside(p);
		ButtonWhilePlayerInside(d);

		p.catchbutn();
		Assert.Equal(0, c.canpick);
		Caught(p);
		// The camp moves to the first dot after 432 frames (13.5 s); the freeze ends 48 frames
		// later, 15 s in all.
		Engine.Frame(431);
		Assert.Equal(Vector3.zero, p.camp.transform.position);
		Engine.Frame();
		Assert.Equal(new Vector3(1, 0, 0), p.camp.transform.position);
		FreedAfter(1.5f);
		p.catchbutn();
		// With canpick 0, a catch only plays the voice.
		Assert.Equal(CutsceneState.Playing, p.voice.State);
		Assert.Equal(0, c.canpick);

		p.putdownButn();
		Assert.All(new[] { p.pik1, p.pik2, p.pik3 }, x => Assert.Equal(1, x.GetComponent<pickup>().pick));
		float before = d.t.timer;
		d.lastpoint.SetActive(true);
		// After two drop calls, canpick is 1, the label reads "8" and the timer has gained 80
		// seconds.
		d.putdownButn();
		d.putdownButn();
		Assert.Equal(1, c.canpick);
		Assert.Equal("8", d.txt.GetComponent<Text>().text);
		Assert.Equal(before + 80, d.t.timer);
		Assert.Equal(CutsceneState.Playing, d.cutscene.State);
		Active(false, d, "lastpoint", "butn");

		// With range 5 the next two catches move the camp to the sixth dot, then back to the
		// first.
		p.range = 5;
		foreach (float x in new float[] { 6, 1 })
		{
			c.canpick = 1;
			p.catchbutn();
			Engine.Frame(480);
			Assert.Equal(new Vector3(x, 0, 0), p.camp.transform.position);
		}
	}

	[Fact]
	public void LandingHidesTheGameAndFreezesTheHelicopter()
	{
		MonoBehaviour[] zones = { Zone<landingScript>(), Zone<landingScript>(), Zone<landingScriptlvl4>(), Zone<landingScript_car>() };
		((landingScript)zones[1]).isLevel7 = true;
		landingScript_car car = (landingScript_car)zones[3];
		car.car.AddComponent<Rigidbody>().isKinematic = true;
		Engine.Frame();
		foreach (MonoBehaviour z in zones)
		{
			z.gameObject.AddComponent<bl_MiniMapItem>();
			ButtonWhilePlayerInside(z, "button");
			z.gameObject.SendMessage("OnTriggerEnter", player);
			// Unfreezing before each drop shows that the drop itself freezes the helicopter.
			heli.GetComponent<Rigidbody>().isKinematic = false;
			z.GetType().GetMethod("dropButton").Invoke(z, null);
			Assert.Equal(CutsceneState.Playing, ((Cutscene)z.GetType().GetField("cutscene").GetValue(z)).State);
			Active(false, z, "uiCanvas", "followCamera", "miniMap", "button", "finalPoint");
			Active(true, z, "Camera");
			Assert.True(z.GetComponent<bl_MiniMapItem>().hidden);
			Assert.True(Frozen);
		}
		Active(true, zones[0], "dropSurvival");
		// Two ad requests across the four landings.
		Assert.Equal(2, Scene.Get<adMob>().requests);
		// Written by the zone marked isLevel7; Lvl8IsWrittenOnlyOnLevel7 shows an unmarked zone
		// leaves it at 0.
		Assert.Equal(1, PlayerPrefs.GetInt("lvl8"));
		Active(true, zones[2], "dropSurvival", "dropSurvival2");
		// The car landing pauses its fire cutscene and releases the car's Rigidbody 32 frames
		// later.
		Assert.Equal(CutsceneState.Paused, car.fireScene.State);
		Engine.Frame(31);
		Assert.True(car.car.GetComponent<Rigidbody>().isKinematic);
		Engine.Frame();
		Assert.False(car.car.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void Lvl8IsWrittenOnlyOnLevel7()
	{
		landingScript l = Zone<landingScript>();
		l.gameObject.AddComponent<bl_MiniMapItem>();
		Engine.Frame();
		l.dropButton();
		Assert.Equal(0, PlayerPrefs.GetInt("lvl8"));
	}

	[Fact]
	public void SurvivorDropClearsTheLevel()
	{
		dropSurvivours d = Zone<dropSurvivours>();
		Engine.Frame();
		ButtonWhilePlayerInside(d);
		Trigger(d, "OnTriggerEnter", player);
		d.catchbutn();
		// Dropping survivors writes LevelClear as 1 and shows them.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));
		Active(true, d, "survivors");
		Active(false, d, "butn", "lastpoint");
		Assert.Equal(CutsceneState.Playing, d.cutscene.State);
		FreedAfter(10);
		Active(false, d, "butn");
	}

	[Fact]
	public void MarkerShowsWhileInsideAndDeathZonePlays()
	{
		markerOn m = Zone<markerOn>();
		death d = Zone<death>();
		// Hidden first, so entering has to show it.
		m.lastpoint.SetActive(false);
		Engine.Frame();
		Trigger(m, "OnTriggerEnter", rock);
		Active(false, m, "lastpoint");
		Trigger(m, "OnTriggerEnter", player);
		Active(true, m, "lastpoint");
		Trigger(m, "OnTriggerExit", rock);
		Active(true, m, "lastpoint");
		Trigger(m, "OnTriggerExit", player);
		Active(false, m, "lastpoint");
		Trigger(d, "OnTriggerEnter", rock);
		// The rock does not start the death cutscene; the player does.
		Assert.Equal(CutsceneState.Inactive, d.cutscene.State);
		Trigger(d, "OnTriggerEnter", player);
		Assert.Equal(CutsceneState.Playing, d.cutscene.State);
	}
}
