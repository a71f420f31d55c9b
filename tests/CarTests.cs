/*
 * Drives a car scene through Engine and checks how the car control script responds to keys,
 * touches and the pause overlay. Open rebuilds three scenes, sets the "start" pref and runs one
 * frame. Each fact then feeds input through Engine.keys, keysDown, keysUp or touches and steps
 * frames. Wheel speed is set straight onto each WheelCollider's rpm. Results are read from wheel
 * torques, steer angles, mesh rotations and what Engine.screen records as drawn.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests
{
	/// <summary>
	/// Seconds per frame, at 32 frames a second; the expected torques and angles below are
	/// multiples of it.
	/// </summary>
	const float dt = 1f / 32;
	CanControlScript car;
	WheelCollider[] wheels;
	static int W { get { return Screen.width; } }
	static int H { get { return Screen.height; } }

	/// <summary>The car's scene, at build index 2 after a splash and the main menu.</summary>
	static void BuildCar()
	{
		GameObject o = Scene.Make("car");
		o.AddComponent<Rigidbody>();
		CanControlScript c = o.AddComponent<CanControlScript>();
		c.car = o;
		c.speedMax = 100;
		c.reverseSpeedMax = -20;
		c.speedStyle = new GUIStyle();
		// Nineteen styles, style0 to style18, so the pause overlay's style15 to style18 exist;
		// Press picks them by index.
		c.menu_skin = new GUISkin { customStyles = Enumerable.Range(0, 19).Select(i => new GUIStyle { name = "style" + i }).ToArray() };
		c.BG = new Texture { name = "BG" };
		c.dailog_box = new Texture { name = "dialog" };
		c.steeringWheelTexture = new Texture2D { name = "wheel" };
		c.smoke = o.AddComponent<ParticleEmitter>();
		c.rearSmoke = Scene.Add<ParticleEmitter>("rearSmoke", o);
		Scene.Add<AudioSource>("CarAudio", o);
		Scene.Make("Camera", o);
		c.FL = Scene.Add<WheelCollider>("FL", o);
		c.FR = Scene.Add<WheelCollider>("FR", o);
		c.RL = Scene.Add<WheelCollider>("RL", o);
		c.RR = Scene.Add<WheelCollider>("RR", o);
		c.FL_Transform = Scene.Make("FL mesh", o).transform;
		c.FR_Transform = Scene.Make("FR mesh", o).transform;
		c.RL_Transform = Scene.Make("RL mesh", o).transform;
		c.RR_Transform = Scene.Make("RR mesh", o).transform;
		// FL's mesh starts at 10° so the steering check can tell that mesh yaw is added to the
		// current angle rather than replacing it.
		c.FL_Transform.localEulerAngles = new Vector3(0, 10, 0);
	}

	void Open(int start = 1)
	{
		Engine.Reset(("splash", () => { }), ("menu", () => { }), ("car", BuildCar));
		// Written before the scene opens; with 0 the car ignores throttle and steering, as
		// NothingDrivesUntilStartIsOne checks.
		PlayerPrefs.SetInt("start", start);
		Engine.Open("car");
		car = Scene.Get<CanControlScript>();
		wheels = new[] { car.FL, car.FR, car.RL, car.RR };
		// Runs the scene's first frame so its setup is done before any input arrives.
		Engine.Frame();
	}

	/// <summary>Sets the wheels' rpm for a speed in km/h (FL's radius 0.5).</summary>
	void Speed(float kmh) { foreach (WheelCollider w in wheels) w.rpm = kmh / 0.18f; }

	void Hold(KeyCode key, int frames = 1)
	{
		Engine.keys.Add(key);
		Engine.Frame(frames);
		Engine.keys.Remove(key);
	}

	void AllWheels(float motor, float brake)
	{
		foreach (WheelCollider w in wheels)
		{
			Assert.Equal(motor, w.motorTorque, 3);
			Assert.Equal(brake, w.brakeTorque, 3);
		}
	}

	static Touch Finger(int id, float guiX, float guiY, TouchPhase phase)
	{
		// GUI y runs down from the top and touch y up from the bottom, so H - guiY lets a test aim
		// at on-screen buttons by their GUI coordinates.
		return new Touch { fingerId = id, position = new Vector2(guiX, H - guiY), phase = phase };
	}

	[Fact]
	public void KeyboardDriving()
	{
		Open();
		Speed(40);
		Hold(KeyCode.W);
		// At 40, one held frame adds 60 * dt * 0.1 = 0.1875 torque to each wheel, with no brake.
		AllWheels(60 * dt * 0.1f, 0);
		Assert.Equal(1.15f, Scene.Get("CarAudio").GetComponent<AudioSource>().pitch, 4);
		Assert.Equal("80 K/hr", Engine.screen.Single(d => d.kind == "Label").content);
		Engine.Frame();
		// A frame with no key clears the torque rather than keeping it.
		AllWheels(0, 0);
		Speed(120);
		Hold(KeyCode.UpArrow);
		// At 120, holding forward gives only brake torque, 225 * dt ≈ 7.03 per wheel.
		AllWheels(0, 225 * dt);
		Speed(5);
		Hold(KeyCode.S);
		// Near standstill S drives backward: motor torque -25 * dt ≈ -0.78.
		AllWheels(-25 * dt, 0);
		Speed(-30);
		Engine.Frame();
		Assert.Equal(" Reverse", Engine.screen.Single(d => d.kind == "Label").content);

		Hold(KeyCode.D);
		// Steering lags one frame: the frame that reads D leaves steerAngle at 0, and the turn
		// shows on the next.
		Assert.Equal(0, car.FL.steerAngle);
		Engine.Frame();
		// 500 * dt = 15.625; the wheels get a twentieth, 0.78125°, and each mesh turns 1.75 times
		// that on top of its own yaw.
		float angle = 500 * dt;
		Assert.Equal(angle / 20, car.FL.steerAngle, 4);
		Assert.Equal(angle / 20, car.FR.steerAngle, 4);
		Assert.Equal(10 + angle / 20 * 1.75f, car.FL_Transform.localEulerAngles.y, 3);
		Assert.Equal(angle / 20 * 1.75f, car.FR_Transform.localEulerAngles.y, 3);
		Engine.Frame();
		// With the key released the angle decays by 5 * dt per frame, from 15.625 to 15.625 *
		// 0.84375.
		Assert.Equal(angle * (1 - 5 * dt) / 20, car.FL.steerAngle, 4);

		// C acts on key up and toggles the camera: the first press moves it to (0,7,-7), the
		// second back to the origin.
		Engine.keysUp.Add(KeyCode.C);
		Engine.Frame();
		Assert.Equal(new Vector3(0, 7, -7), Scene.Get("Camera").transform.localPosition);
		Engine.keysUp.Add(KeyCode.C);
		Engine.Frame();
		Assert.Equal(Vector3.zero, Scene.Get("Camera").transform.localPosition);
		car.transform.localRotation = Quaternion.Euler(0, 0, 90);
		Engine.keysDown.Add(KeyCode.R);
		Engine.Frame();
		Assert.Equal(Quaternion.identity, car.transform.localRotation);
		// Escape sets GamePause and writes both the Pause pref and the ad pref to 1.
		Engine.keysDown.Add(KeyCode.Escape);
		Engine.Frame();
		Assert.True(car.GamePause);
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		Assert.Equal(1, PlayerPrefs.GetInt("AdmobAd"));
	}

	[Fact]
	public void NothingDrivesUntilStartIsOne()
	{
		Open(0);
		Speed(40);
		Hold(KeyCode.W);
		Hold(KeyCode.D);
		AllWheels(0, 0);
		Assert.Equal(0, car.FL.steerAngle);
	}

	[Fact]
	public void TorqueIsCappedAtFiftyBothWaysAndReverseAboveTenOnlyBrakes()
	{
		Open();
		Speed(40);
		// Only RL is set near the limit, yet every wheel ends at 50, so the torque being added to
		// is read from RL; 49.9 + 0.1875 is capped at 50.
		car.RL.motorTorque = 49.9f;
		Hold(KeyCode.W);
		AllWheels(50, 0);
		// At 40, which is above 10, S brakes at 25 * dt and zeroes motor torque instead of
		// reversing.
		Hold(KeyCode.S);
		AllWheels(0, 25 * dt);
		Speed(0);
		// Reverse reads FL the same way: -49.9 - 0.78 is capped at -50 on every wheel.
		car.FL.motorTorque = -49.9f;
		Hold(KeyCode.DownArrow);
		AllWheels(-50, 0);
	}

	[Fact]
	public void EachRearWheelMeshTurnsByItsOwnWheel()
	{
		Open();
		// Each frame a mesh turns rpm / 60 * 360 * dt degrees: 32 rpm gives 6°, 64 rpm gives 12°.
		car.RL.rpm = 32;
		car.RR.rpm = 64;
		Engine.Frame();
		Assert.Equal(32f / 60 * 360 * dt, car.RL_Transform.localEulerAngles.x, 3);
		// RR's mesh turns the other way, so its 12° reads as 348.
		Assert.Equal(360 - 64f / 60 * 360 * dt, car.RR_Transform.localEulerAngles.x, 3);
	}

	[Fact]
	public void TouchButtonsPedalsAndWheel()
	{
		Open();
		Assert.DoesNotContain(Engine.screen, d => d.content == "accelerator1");
		Vector2 acc = new Vector2(W * 0.92f, H * 0.58f + W * 0.09f), brake = new Vector2(W * 0.80f, H * 0.7f + W * 0.06f);
		Speed(40);
		Engine.touches = new[] { Finger(1, acc.x, acc.y, TouchPhase.Began) };
		Engine.Frame();
		// A touched accelerator adds twice the keyboard step, 60 * dt * 0.2 = 0.375.
		AllWheels(60 * dt * 0.2f, 0);
		Assert.Equal(new[] { "reset", "PAUSE", "CAMERA", "accelerator1", "brake1", "wheel" }, Engine.screen.Where(d => d.kind == "Texture").Select(d => d.content));
		// Drawing the rotated wheel leaves GUI.matrix back at identity.
		Assert.Equal(Matrix4x4.identity, GUI.matrix);

		Engine.touches = new[] { Finger(1, acc.x, acc.y, TouchPhase.Stationary), Finger(2, brake.x, brake.y, TouchPhase.Began) };
		Engine.Frame();
		// The brake finger's Began frame does not brake; the held accelerator keeps adding, to
		// 0.75.
		AllWheels(2 * 60 * dt * 0.2f, 0);
		Engine.touches = new[] { Finger(1, W * 0.5f, H * 0.5f, TouchPhase.Moved) };
		Engine.Frame();
		// With finger 1 slid off the pedal and finger 2 gone, the wheels get brake 20 * dt = 0.625
		// and no motor torque.
		AllWheels(0, 20 * dt);
		Speed(5);
		Engine.touches = new[] { Finger(2, brake.x, brake.y, TouchPhase.Stationary) };
		Engine.Frame();
		// A stationary finger on the brake at low speed reverses, like S.
		AllWheels(-25 * dt, 0);
		Engine.touches = new[] { Finger(2, brake.x, brake.y, TouchPhase.Ended) };
		Engine.Frame();
		Engine.touches = new Touch[0];

		// Centre of the steering wheel texture; the finger starts 100 pixels above it.
		Vector2 c = new Vector2(W * 0.145f, H * 0.55f + W * 0.125f);
		car.SteerMaxAngle = 100;
		Engine.touches = new[] { Finger(3, c.x, c.y - 100, TouchPhase.Began) };
		Engine.Frame();
		Engine.touches = new[] { Finger(3, c.x + 10, c.y, TouchPhase.Moved) };
		Engine.Frame(2);
		// The first drag after Began leaves the steering at 0.
		Assert.Equal(0, car.FL.steerAngle);
		Engine.touches = new[] { Finger(3, c.x + 100, c.y - 100, TouchPhase.Moved) };
		Engine.Frame(2);
		// A later drag turns the wheel to -45°, so steerAngle reads -45/20; Frame(2) covers the
		// one-frame lag.
		Assert.Equal(-45f / 20, car.FL.steerAngle, 3);
		Matrix4x4 m = Engine.screen.Single(d => d.content == "wheel").matrix;
		// The wheel texture is drawn rotated by the same -45° about c, so c's y stays put under
		// the matrix.
		Assert.Equal(-45, Math.Atan2(m.m10, m.m00) * 180 / Math.PI, 3);
		Assert.Equal(c.y, m.MultiplyPoint(c).y, 3);
		Assert.Equal(Matrix4x4.identity, GUI.matrix);
		Engine.touches = new[] { Finger(3, c.x - 100, c.y, TouchPhase.Moved) };
		Engine.Frame(2);
		Assert.Equal(-90f / 20, car.FL.steerAngle, 3);
		Engine.touches = new[] { Finger(3, c.x - 100, c.y + 100, TouchPhase.Moved) };
		Engine.Frame(2);
		// The reading stops at -100, the SteerMaxAngle set above, so steerAngle is -5.
		Assert.Equal(-5, car.FL.steerAngle, 3);
		Engine.touches = new[] { Finger(3, c.x - 100, c.y + 100, TouchPhase.Ended), Finger(4, acc.x, acc.y, TouchPhase.Began) };
		Engine.Frame();
		Engine.touches = new[] { Finger(4, acc.x, acc.y, TouchPhase.Stationary) };
		// After release the wheel moves 18.75 (600 * dt) per frame toward 0. It holds -100 for the
		// first frame and stops at 0 instead of passing it.
		var back = Enumerable.Range(0, 7).Select(_ => { Engine.Frame(); return car.FL.steerAngle * 20; }).ToArray();
		Assert.Equal(new[] { -100, -81.25f, -62.5f, -43.75f, -25, -6.25f, 0 }, back);

		Vector2 cam = new Vector2(W * 0.0975f, H * 0.0275f + W * 0.06f), pause = new Vector2(W * 0.9275f, H * 0.0275f + W * 0.06f);
		// Touch buttons act on Ended: the camera button switches to the far view.
		Engine.touches = new[] { Finger(5, cam.x, cam.y, TouchPhase.Ended) };
		Engine.Frame();
		Assert.Equal(new Vector3(0, 7, -7), Scene.Get("Camera").transform.localPosition);
		car.transform.localRotation = Quaternion.Euler(0, 0, 90);
		Engine.touches = new[] { Finger(5, W * 0.7875f, H * 0.0275f + W * 0.05f, TouchPhase.Ended) };
		Engine.Frame();
		Assert.Equal(Quaternion.identity, car.transform.localRotation);
		Engine.touches = new[] { Finger(5, pause.x, pause.y, TouchPhase.Stationary) };
		Engine.Frame();
		// Pause does not fire while the finger is still down, only when it lifts.
		Assert.False(car.GamePause);
		Engine.touches = new[] { Finger(5, pause.x, pause.y, TouchPhase.Ended) };
		Engine.Frame();
		Assert.True(car.GamePause);
	}

	[Theory]
	[InlineData("FALSE", 0)]
	[InlineData("TRUE", 1)]
	public void SoundPrefMutesOnlyAtFalse(string sound, float volume)
	{
		Engine.Reset(("car", BuildCar));
		PlayerPrefs.SetString("Sound", sound);
		PlayerPrefs.SetInt("start", 1);
		Engine.Open("car");
		Engine.Frame();
		// "FALSE" gives volume 0 and "TRUE" gives 1; driving also hides and locks the cursor.
		Assert.Equal(volume, AudioListener.volume);
		Assert.False(Cursor.visible);
		Assert.True(Screen.lockCursor);
		Engine.keysDown.Add(KeyCode.Escape);
		Engine.Frame();
		// Pausing and resuming with the style15 button restores the volume the pref gave, not a
		// fixed 1.
		Press(15);
		Assert.Equal(volume, AudioListener.volume);
	}

	void Press(int style)
	{
		// Buttons stand 0.1 H apart from 0.34 H, and adding 0.05 H clicks mid-button: style 15
		// lands at 0.39 H, style 18 at 0.69 H.
		Engine.Click(new Vector2(W * 0.5f, H * (0.34f + 0.1f * (style - 15)) + H * 0.05f));
		Engine.Frame();
	}

	[Fact]
	public void PauseOverlay()
	{
		Open();
		Engine.keysDown.Add(KeyCode.Escape);
		Engine.Frame();
		// Escape stops time and sound and frees the cursor for the overlay.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Cursor.visible);
		Assert.False(Screen.lockCursor);
		// After the first drawn item come the background, the dialog and the four buttons style15
		// to style18.
		Assert.Equal(new[] { "BG", "dialog", "style15", "style16", "style17", "style18" }, Engine.screen.Skip(1).Select(d => d.content));
		Press(15);
		Assert.False(car.GamePause);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Cursor.visible);
		Assert.True(Screen.lockCursor);

		car.GamePause = true;
		Engine.Frame();
		// style16 reloads the car scene; after the next frame a new script instance runs at normal
		// time scale.
		Press(16);
		Engine.Frame();
		Assert.Equal("car", Engine.loadedScene);
		Assert.NotSame(car, Scene.Get<CanControlScript>());
		Assert.Equal(1, Time.timeScale);

		Scene.Get<CanControlScript>().GamePause = true;
		Engine.Frame();
		Press(18);
		Assert.Equal(new[] { "https://www.microsoft.com/store/apps/9nblggh594mc" }, Engine.urls);
		// style17 loads the menu scene and restores time scale and volume.
		Press(17);
		Engine.Frame();
		Assert.Equal("menu", Engine.loadedScene);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}
}
