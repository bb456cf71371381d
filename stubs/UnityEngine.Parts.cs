// Stand-in for the Unity engine's sound, animation, rendering and UI components, and for the Unity
// Ads service: plain headless parts that keep the state the scripts set and read. Nothing is drawn
// or heard; a sound that starts prints one line, and so does an ad that is asked for.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		float startAt = -1;
		/// <summary>Plays until stopped.</summary>
		public bool isPlaying { get; private set; }
		public void Play()
		{
			startAt = -1;
			isPlaying = true;
			Console.WriteLine("sound " + name);
		}
		public void PlayDelayed(float delay) => startAt = Time.time + delay;
		public void Stop() { isPlaying = false; startAt = -1; }
		internal override void Tick() { if (startAt >= 0 && Time.time >= startAt) Play(); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, (float length, string method, object value)> clips = new Dictionary<string, (float, string, object)>();
		readonly List<(float at, string method, object value)> events = new List<(float, string, object)>();

		public void SetBool(string name, bool value)
		{
			if (value && !GetBool(name) && clips.TryGetValue(name, out var clip))
				events.Add((Time.time + clip.length, clip.method, clip.value));
			bools[name] = value;
		}
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
		/// <summary>Binds a clip to a bool: once the bool is set true, the clip's event method is sent to this object after length seconds.</summary>
		public void BindClip(string boolName, float length, string eventMethod, object value) => clips[boolName] = (length, eventMethod, value);
		public IEnumerable<KeyValuePair<string, bool>> Bools => bools;
		internal override void Tick()
		{
			foreach (var due in events.FindAll(e => Time.time >= e.at))
			{
				events.Remove(due);
				gameObject.SendMessage(due.method, due.value);
			}
		}
	}

	/// <summary>The legacy Animation component: Play marks it playing.</summary>
	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool Play() => isPlaying = true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class Texture2D : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture2D mainTexture;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}
		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 offset) ? offset : Vector2.zero;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material sharedMaterial = new Material();
		bool ownCopy;
		/// <summary>Reading it first makes a copy of the shared material for this object alone.</summary>
		public Material material
		{
			get
			{
				if (!ownCopy) { sharedMaterial = new Material(sharedMaterial); ownCopy = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownCopy = false; }
		}
	}

	/// <summary>Holds vertices only: with no triangles there are no normals to work out.</summary>
	public class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		public Vector3[] vertices { get => (Vector3[])points.Clone(); set => points = (Vector3[])value.Clone(); }
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
		public float planeDistance = 100;
		public RenderMode renderMode = RenderMode.ScreenSpaceCamera;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Stand-in for the Unity Ads service: it prints that an ad was asked for and shows none.</summary>
	public static class Advertisement
	{
		public static bool isSupported => false;
		public static void Initialize(string gameId, bool testMode = false) => Console.WriteLine("ads: Unity Ads initialised for " + gameId);
		public static void Show() => Console.WriteLine("ads: Unity Ads ad asked for, none shown");
	}
}
