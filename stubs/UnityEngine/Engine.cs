// Stand-in for the Unity engine's player loop (UnityEngine): the host's side of it. A host (the
// example or a test) gives the build's scene list, builds each scene in code, sets the input and
// runs frames, then reads the loaded objects, the recorded screen and what was asked of the platform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>One frame's length in seconds before Time.timeScale; 1/32 adds up exactly.</summary>
		public static float step = 1f / 32;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool mouseUp;
		public static Touch[] touches = new Touch[0];
		/// <summary>What the last OnGUI pass drew.</summary>
		public static readonly List<Drawn> screen = new List<Drawn>();
		public static readonly List<string> log = new List<string>(), urls = new List<string>(), screenshots = new List<string>();
		public static bool quit;

		internal static double time;
		internal static int frame;
		internal static readonly List<Pending> invokes = new List<Pending>(), routines = new List<Pending>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int loadedLevel = -1, pendingLevel = -1;
		static AsyncOperation loading;

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame;
		}

		public class Drawn
		{
			public string kind, content;
			public Rect rect;
			public Matrix4x4 matrix;
			public override string ToString() { return kind + " " + content; }
		}

		/// <summary>Empties the scene and everything kept for the run, and gives the build's scene list.</summary>
		public static void Reset(params (string name, Action build)[] sceneList)
		{
			Unload();
			scenes = sceneList.Select(s => new KeyValuePair<string, Action>(s.name, s.build)).ToList();
			loadedLevel = pendingLevel = -1;
			loading = null;
			time = frame = 0;
			Time.timeScale = 1;
			keys.Clear(); keysDown.Clear(); keysUp.Clear();
			mouseUp = false;
			touches = new Touch[0];
			screen.Clear(); log.Clear(); urls.Clear(); screenshots.Clear();
			quit = false;
			PlayerPrefs.values.Clear();
			AudioListener.volume = 1;
			AudioListener.pause = Screen.lockCursor = false;
			Cursor.visible = true;
			GUI.matrix = Matrix4x4.identity;
		}

		/// <summary>Loads a scene of the list at once, by name.</summary>
		public static void Open(string name) { Load(IndexOf(name)); }

		internal static int IndexOf(string name)
		{
			int i = scenes.FindIndex(s => s.Key == name);
			if (i < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return i;
		}

		internal static int IndexOf(int index)
		{
			if (index < 0 || index >= scenes.Count) { Debug.LogError("Scene with build index " + index + " couldn't be loaded"); return -1; }
			return index;
		}

		static void Unload()
		{
			objects.Clear();
			invokes.Clear();
			routines.Clear();
		}

		static void Load(int index)
		{
			if (index < 0) return;
			Unload();
			loadedLevel = index;
			scenes[index].Value();
		}

		internal static AsyncOperation LoadAsync(int index)
		{
			if (index < 0) return null;
			return loading = new AsyncOperation { index = index };
		}

		/// <summary>Runs n frames: scene loads, Start, Update, invokes, coroutines, LateUpdate, OnGUI.</summary>
		public static void Frame(int n = 1)
		{
			for (int i = 0; i < n; i++)
				OneFrame();
		}

		static void OneFrame()
		{
			frame++;
			if (pendingLevel >= 0) { int l = pendingLevel; pendingLevel = -1; Load(l); }
			if (loading != null)
			{
				if (loading.progress < 0.9f)
					loading.progress = Math.Min(0.9f, loading.progress + 0.25f);
				else if (loading.allowSceneActivation)
				{
					AsyncOperation op = loading;
					loading = null;
					Load(op.index);
					op.isDone = true;
				}
			}
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Live())
				if (!b.started) { b.started = true; Call(b, "Start"); }
			Each("Update");
			foreach (Pending p in invokes.Where(p => p.due <= time).ToList())
			{
				invokes.Remove(p);
				Call(p.owner, p.method);
			}
			foreach (Pending p in routines.Where(p => p.frame < frame && p.due <= time).ToList())
				if (!Step(p))
					routines.Remove(p);
			Each("LateUpdate");
			screen.Clear();
			GUI.matrix = Matrix4x4.identity;
			Each("OnGUI");
			keysDown.Clear();
			keysUp.Clear();
			mouseUp = false;
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Live())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Call(b, method);
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		/// <summary>Calls a method of the behaviour by name, as the engine does; what it throws is logged.</summary>
		internal static void Call(MonoBehaviour b, string method, object arg = null)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + method);
			}
		}

		/// <summary>Resumes a coroutine; false once it has ended.</summary>
		internal static bool Step(Pending p)
		{
			try
			{
				if (!p.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + p.owner.GetType().Name);
				return false;
			}
			WaitForSeconds w = p.routine.Current as WaitForSeconds;
			p.due = w == null ? 0 : time + w.seconds;
			p.frame = frame;
			return true;
		}

		/// <summary>Presses mouse button 0 and releases it in this frame at a point in GUI space.</summary>
		public static void Click(Vector2 guiPoint)
		{
			mousePosition = new Vector3(guiPoint.x, Screen.height - guiPoint.y, 0);
			mouseUp = true;
		}

		/// <summary>The name of the loaded scene.</summary>
		public static string loadedScene { get { return loadedLevel < 0 ? null : scenes[loadedLevel].Key; } }
	}
}
