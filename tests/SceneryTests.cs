/*
 * Checks scenery that changes over time: day-to-night light and material colours, scrolling,
 * rotation, looking at a target, random start positions, the parking hint, the hold button,
 * screenshot keys and tap to continue. The constructor registers a main menu scene so taptocont
 * has a scene to load. Timings are counted in frames, at 32 a second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Filled;

public class SceneryTests
{
	public SceneryTests() { Engine.Reset(("level-Main menu", () => Scene.Make("menu"))); }

	[Fact]
	public void DayTurnsToNightAndStopsForGood()
	{
		DayToNight d = Add<DayToNight>();
		d.DL = Scene.Add<Light>("sun");
		// The sun dims 0.1 every 320 frames (10 s): it is still 1 after 319 frames and 0.9 on the
		// 320th.
		Engine.Frame(319);
		Assert.Equal(1, d.DL.intensity);
		Engine.Frame(1);
		Assert.Equal(0.9f, d.DL.intensity);
		Engine.Frame(320 * 5);
		// The spotlight and fire switch at later steps as the light falls.
		Active(false, d, "spotlight");
		Engine.Frame(320);
		Active(true, d, "spotlight");
		Engine.Frame(320);
		Active(false, d, "fire");
		Engine.Frame(320);
		Assert.Equal(0, d.DL.intensity);
		Active(true, d, "fire");
		// Once the light reaches 0 the cycle stops, and a restored intensity stays at 1.
		d.DL.intensity = 1;
		Engine.Frame(640);
		Assert.Equal(1, d.DL.intensity);

		matColor c = Add<matColor>();
		matColorBlack b = Add<matColorBlack>();
		c.mat = new Material();
		b.mat = new Material();
		Engine.Frame();
		Assert.Equal(Color.white, c.mat.GetColor("_EmisColor"));
		// The black variant starts its emission at 0.2 grey instead of white.
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 1), b.mat.GetColor("_EmisColor"));
		Engine.Frame(319);
		Assert.Equal(0.9f, c.mat.GetColor("_EmisColor").g);
		Engine.Frame(320 * 9);
		// Green first drops on frame 320; by frame 3200 red and blue sit at 0.2.
		Assert.Equal(0.2f, c.mat.GetColor("_EmisColor").r, 5);
		Assert.Equal(0.2f, c.mat.GetColor("_EmisColor").b, 5);
	}

	[Fact]
	public void SceneryMoves()
	{
		scrollUv s = Add<scrollUv>();
		Renderer r = s.gameObject.AddComponent<Renderer>();
		rotate o = Add<rotate>();
		o.rotationPoint = Scene.Make("pivot").transform;
		o.transform.position = new Vector3(1, 0, 0);
		o.rotSpeed = 90;
		lookAtTarget smooth = Add<lookAtTarget>(), straight = Add<lookAtTarget>();
		smooth.Target = straight.Target = Scene.Make("target").transform;
		straight.Target.position = new Vector3(10, 5, 0);
		straight.smooth = false;
		Engine.Frame(2);
		// Scrolling moves the texture offset by dt each frame, 2/32 after two frames, on the
		// renderer's own material.
		Assert.Equal(new Vector2(2f / 32, 0), r.material.GetTextureOffset("_MainTex"));
		Assert.Same(r.material, s.mat);
		// Two frames at rotSpeed 90 swing the object 180° around the pivot, from (1,0,0) to
		// (-1,0,0).
		Assert.Equal(0, (new Vector3(-1, 0, 0) - o.transform.position).magnitude, 4);
		Assert.Equal(180, o.transform.rotation.eulerAngles.y, 3);
		Vector3 e = smooth.transform.rotation.eulerAngles;
		Assert.Equal(0, e.x, 3);
		// Smooth look-at closes 6/32 of the remaining yaw toward 90° each frame.
		Assert.Equal(90 - 90 * (1 - 6f / 32) * (1 - 6f / 32), e.y, 2);
		// Straight look-at points at once: pitch -atan(5/10) = -26.565°, which reads as 333.435.
		Assert.Equal(360 - 26.565f, straight.transform.rotation.eulerAngles.x, 2);
		Assert.Equal(90, straight.transform.rotation.eulerAngles.y, 3);

		bool kept = false, moved = false;
		// startPos picks rang at random; 100 tries make it near certain to see both a kept and a
		// moved result.
		for (int i = 0; i < 100; i++)
		{
			startPos p = Add<startPos>();
			Transform[] temp = { p.temp1 = Scene.Make("t1").transform, p.temp2 = Scene.Make("t2").transform,
				p.temp3 = Scene.Make("t3").transform, p.temp4 = Scene.Make("t4").transform, p.temp5 = Scene.Make("t5").transform };
			for (int k = 0; k < 5; k++) temp[k].position = new Vector3(k + 1, 0, 0);
			p.transform.position = new Vector3(9, 9, 9);
			Engine.Frame();
			int rang = (int)typeof(startPos).GetField("rang", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p);
			// rang 0 keeps the position; otherwise the object moves to the temp numbered rang,
			// whose x equals rang.
			Assert.Equal(rang == 0 ? new Vector3(9, 9, 9) : new Vector3(rang, 0, 0), p.transform.position);
			kept |= rang == 0;
			moved |= rang > 0;
		}
		Assert.True(kept && moved);
	}

	[Fact]
	public void ParkingHintShowsForFourSeconds()
	{
		Add<parking>();
		parking.show_text = true;
		Engine.Frame();
		Assert.Equal(new[] { "semi transparent", "obj2" }, Engine.screen.Select(d => d.content));
		// The hint lasts 128 frames (4 s) and draws nothing once it ends.
		Engine.Frame(127);
		Assert.True(parking.show_text);
		Engine.Frame();
		Assert.False(parking.show_text);
		Assert.Empty(Engine.screen);
	}

	[Fact]
	public void HoldButtonScreenshotKeysAndTapToContinue()
	{
		UIbutn b = Add<UIbutn>();
		b.OnPointerDown(new PointerEventData());
		Engine.Frame(2);
		Assert.Equal(1, b.input);
		b.OnPointerUp(new PointerEventData());
		Engine.Frame();
		Assert.Equal(0, b.input);

		Add<takeScreenshot>();
		// Tab toggles the time scale between 0 and 1.
		Engine.keysDown.Add(KeyCode.Tab);
		Engine.Frame(2);
		Assert.Equal(0, Time.timeScale);
		Engine.keysDown.Add(KeyCode.Tab);
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Engine.keys.Add(KeyCode.F6);
		Engine.Frame(2);
		// F6 held for two frames saves one numbered screenshot per frame.
		Assert.Equal(new[] { "Screenshot1.png x2", "Screenshot2.png x2" }, Engine.screenshots);

		Add<taptocont>().tap();
		Engine.Frame();
		Assert.Equal("level-Main menu", Engine.loadedScene);
	}
}
