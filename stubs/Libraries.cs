// Stand-ins for the outside code the scripts name, other than the engine: Unity's UI and event
// system, the cutscene library (CinemaDirector), the helicopter package (BelvaLia), the minimap
// package and the ad service. Each keeps what the scripts set, and records what they ask for.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Named by a using only; the scripts call none of its members.</summary>
	public static class SceneManager { }
}

namespace CinemaDirector
{
	public enum CutsceneState { Inactive, Playing, Paused }

	/// <summary>A cutscene: Play and Pause change the state that a host reads. Nothing is animated.</summary>
	public class Cutscene : MonoBehaviour
	{
		public CutsceneState State { get; private set; }
		public void Play() { State = CutsceneState.Playing; }
		public void Pause() { State = CutsceneState.Paused; }
	}

	public class CutsceneEventArgs : EventArgs { }

	public class ShotEventArgs : EventArgs { }

	public class RevertInfo { }
}

namespace BelvaLia.PhysicsModel
{
	/// <summary>The helicopter's flight model: only the values the scripts set and read.</summary>
	public class HelicopterPhysicsModel : MonoBehaviour
	{
		public float EngineForce = 10;
		public float speed = 2.5f;
	}
}

namespace BelvaLia.Controllers
{
	/// <summary>The player's helicopter input; a script disables it.</summary>
	public class HelicopterPlayerController : MonoBehaviour { }
}

/// <summary>The camera that follows the helicopter; a script disables it.</summary>
public class FollowTargetCamera : MonoBehaviour { }

/// <summary>The minimap package's item: HideItem takes it off the minimap.</summary>
public class bl_MiniMapItem : MonoBehaviour
{
	public bool hidden;
	public void HideItem() { hidden = true; }
}

/// <summary>The ad service: records each request for an ad and shows nothing.</summary>
public class adMob : MonoBehaviour
{
	public int requests;
	public void showAds() { requests++; }
}
