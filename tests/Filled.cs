using System;
using System.Linq;
using System.Reflection;
using CinemaDirector;
using UnityEngine;
using Xunit;

/// <summary>What a test's scene needs beside Scene: behaviours with their Inspector fields filled.</summary>
static class Filled
{
	static readonly string[] shownLater = { "butn", "button", "DestPoint", "Camera", "dropSurvival", "dropSurvival2", "survivors",
		"GameOver", "Gameover", "GOM", "NM", "PM", "pp", "pp2", "pp3", "pp4", "gameovrscript", "loading", "fire", "spotlight" };

	/// <summary>Adds a T whose GameObject fields get new objects (hidden where the script shows them
	/// later), a field named heli the helicopter, and its cutscene, audio and UI fields new components.</summary>
	public static T Add<T>(GameObject heli = null) where T : MonoBehaviour, new()
	{
		T b = Scene.Add<T>(typeof(T).Name);
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.Name == "heli" && f.FieldType == typeof(GameObject)) f.SetValue(b, heli);
			else if (f.FieldType == typeof(GameObject)) f.SetValue(b, Scene.Make(f.Name, null, !shownLater.Contains(f.Name)));
			else if (f.FieldType == typeof(Cutscene) || f.FieldType == typeof(AudioSource) || f.FieldType.Namespace == "UnityEngine.UI")
				f.SetValue(b, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(Scene.Make(f.Name), null));
		return b;
	}

	public static void Active(bool active, object b, params string[] fields)
	{
		foreach (string f in fields)
			Assert.True(active == ((GameObject)b.GetType().GetField(f).GetValue(b)).activeSelf, f);
	}
}
