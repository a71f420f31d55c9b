// Stand-in for the Unity engine's services (UnityEngine): time, input, screen, prefs, scene loading,
// resources, logging and the immediate-mode GUI. What a host sets or reads lives in Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts the same Engine.step here, while Unity's deltaTime is the measured
		/// length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.step * timeScale; } }
	}

	public enum KeyCode { A, C, D, R, S, W, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Tab, F6 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
		/// <summary>
		/// Only button 0 can report a release here; Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static Touch[] touches { get { return Engine.touches.ToArray(); } }
		public static int touchCount { get { return Engine.touches.Length; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields a host may set; in Unity these are read-only and give the window's size.
		/// </summary>
		public static int width = 1280, height = 720;
		public static bool lockCursor;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	/// <summary>Kept for the run, with Unity's defaults: 0 and "".</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public class AsyncOperation
	{
		internal int index;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation;
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		/// <summary>The load happens at the start of the next frame, as Unity's does at the end of this one.</summary>
		public static void LoadLevel(string name) { Queue(Engine.IndexOf(name)); }
		public static void LoadLevel(int index) { Queue(Engine.IndexOf(index)); }
		static void Queue(int index) { if (index >= 0) Engine.pendingLevel = index; }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadAsync(Engine.IndexOf(name)); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.LoadAsync(Engine.IndexOf(index)); }
		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Engine.urls.Add(url); }
		/// <summary>
		/// Only records the name and factor; Unity writes the image to that file.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize) { Engine.screenshots.Add(filename + " x" + superSize); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Resources
	{
		/// <summary>A blank texture where the project ships Resources/name.png, else null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log.Add(message + ""); }
		public static void LogError(object message)
		{
			Engine.log.Add("Error: " + message);
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static void Draw(string kind, Rect rect, string content)
		{
			Engine.screen.Add(new Engine.Drawn { kind = kind, rect = rect, content = content, matrix = matrix });
		}

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, image == null ? null : image.name); }

		/// <summary>True when mouse button 0 was released in this frame inside the rect.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			// The text argument is ignored; the style's name is what gets recorded.
			Draw("Button", position, style.name);
			return Engine.mouseUp && position.Contains(new Vector2(Engine.mousePosition.x, Screen.height - Engine.mousePosition.y));
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			float c = (float)Math.Cos(angle * Mathf.Deg2Rad), s = (float)Math.Sin(angle * Mathf.Deg2Rad);
			Matrix4x4 r = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c,
				m03 = pivotPoint.x - c * pivotPoint.x + s * pivotPoint.y, m13 = pivotPoint.y - s * pivotPoint.x - c * pivotPoint.y };
			GUI.matrix = r * GUI.matrix;
		}
	}
}
