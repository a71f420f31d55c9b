// Stand-in for the Unity engine's scene objects (UnityEngine): GameObject, components, behaviours,
// Transform and the plain component holders the scripts set and read. No physics and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		/// <summary>
		/// Only a null reference is false here; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted here, while Unity throws when a tag not defined in the project is
		/// assigned.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>Joins the loaded scene.</summary>
		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy)
				Engine.Awake((MonoBehaviour)(object)c);
			return c;
		}

		/// <summary>The first component that is a T, a subclass included.</summary>
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			// Only Awake runs on activation here; Unity also calls OnEnable and, on deactivation,
			// OnDisable.
			activeSelf = value;
			if (value)
				foreach (GameObject o in Engine.objects.ToArray())
					if (o.activeInHierarchy)
						foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>())
							Engine.Awake(b);
		}

		/// <summary>Calls the method of that name, private too, on each behaviour of this active object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A behaviour lacking the method is skipped silently, while Unity's SendMessage by
			// default logs an error when no receiver exists.
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(b, methodName, value);
		}

		static GameObject FindActive(Func<GameObject, bool> match)
		{
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && match(o));
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts a slash-separated path.
		/// </summary>
		public static GameObject Find(string name) { return FindActive(o => o.name == name); }
		public static GameObject FindWithTag(string tag) { return FindActive(o => o.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the method after delay seconds of scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(p => p.owner == this && p.method == methodName);
		}

		/// <summary>Runs to the first yield now; the rest runs in the frames after.</summary>
		public object StartCoroutine(IEnumerator routine)
		{
			Engine.Pending p = new Engine.Pending { owner = this, routine = routine, frame = Engine.frame };
			if (Engine.Step(p))
				Engine.routines.Add(p);
			return p;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting it keeps the local position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Assigning parent in Unity keeps the world position and rotation and changes the
				// local ones instead.
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
		public GameObject gameObject { get; private set; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 centerOfMass;
	}

	/// <summary>No physics here: the host sets rpm; the scripts set the torques and the steer angle.</summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.5f, rpm, motorTorque, brakeTorque, steerAngle;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetColor(string name, Color value) { values[name] = value; }
		public Color GetColor(string name) { return values.TryGetValue(name, out object v) ? (Color)v : default(Color); }
		public void SetTextureOffset(string name, Vector2 value) { values[name] = value; }
		public Vector2 GetTextureOffset(string name) { return values.TryGetValue(name, out object v) ? (Vector2)v : Vector2.zero; }
	}

	public class Renderer : Component
	{
		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material { name = name + " (Instance)" }); }
			set { ownMaterial = value; }
		}
		Material ownMaterial;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
