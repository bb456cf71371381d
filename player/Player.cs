// The host's part of Unity and no more: registers the game's three levels with the engine stand-in,
// runs the frame loop and reads commands from standard input, one a line, for a person's mouse, keys
// and device. It starts at level 0 and stops at the end of its input or when the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	static void Main()
	{
		Start();
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>Registers the levels and loads level 0.</summary>
	public static void Start()
	{
		Engine.Reset();
		Application.levels.Clear();
		Application.levels.Add(("MainMenu", Levels.MainMenu));
		Application.levels.Add(("grannyOptamized", Levels.Cheesecake));
		Application.levels.Add(("CookiesMaker", Levels.CookiesMaker));
		Application.LoadLevel(0);
		Engine.Step();
	}

	/// <summary>Runs one command; see the README for the list.</summary>
	public static void Run(string line)
	{
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith("#")) return;
		string rest = line.Trim().Substring(word[0].Length).Trim();
		float[] number = word.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		switch (word[0])
		{
			case "load":
				Application.LoadLevel(int.TryParse(rest, out int index) ? index : Application.levels.FindIndex(l => l.name == rest));
				Frame();
				break;
			case "wait": Wait(number[0]); break;
			case "button": Tap(rest); break;
			case "click": Click(rest); break;
			case "hold":
				string held = string.Join(" ", word.Skip(1).Take(word.Length - 2));
				if (Press(held)) { Wait(number.Last()); Release(); }
				break;
			case "drag":
				string dragged = string.Join(" ", word.Skip(1).Take(word.Length - 3));
				if (Press(dragged)) { Move(Camera.main.WorldToScreenPoint(new Vector3(number[^2], number[^1]))); Release(); }
				break;
			case "path":
				Path(Enumerable.Range(0, number.Length / 2).Select(i => new Vector3(number[2 * i], number[2 * i + 1])).ToArray());
				break;
			case "circle":
				// circle X Y R: an anticlockwise circle round a screen point; a negative R goes clockwise.
				Path(Enumerable.Range(0, 17).Select(i => new Vector3(number[0] + Math.Abs(number[2]) * Mathf.Cos(i * Mathf.PI / 8), number[1] + number[2] * Mathf.Sin(i * Mathf.PI / 8))).ToArray());
				break;
			case "key":
				KeyCode key = Enum.Parse<KeyCode>(rest, true);
				Input.keysHeld.Add(key);
				Frame();
				Input.keysHeld.Remove(key);
				break;
			case "tilt": Input.acceleration = new Vector3(number[0], 0, 0); break;
			case "attitude": Input.gyro.attitude = new Quaternion(number[0], number[1], number[2], number[3]); break;
			case "rate": Input.gyro.rotationRateUnbiased = new Vector3(number[0], number[1], number[2]); break;
			case "show": Console.WriteLine(Show(rest)); break;
			default: Console.WriteLine("unknown command: " + word[0]); break;
		}
	}

	public static void Frame()
	{
		if (!Application.quitting) Engine.Step();
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Frame();
	}

	/// <summary>Any object of the loaded levels by name, active or not.</summary>
	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

	/// <summary>Taps a UI button, which does something only while it is active and enabled, and shown if it has an image.</summary>
	static void Tap(string name)
	{
		Button button = Engine.Objects.Where(o => o.name == name).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
		Image image = button?.GetComponent<Image>();
		if (button != null && button.enabled && button.gameObject.activeInHierarchy && (image == null || image.enabled)) button.onClick.Invoke();
		else Console.WriteLine("button " + name + " cannot be tapped");
		Frame();
	}

	static void Click(string name)
	{
		if (Press(name)) Release();
	}

	/// <summary>Puts the mouse on the object's point on the screen and presses.</summary>
	static bool Press(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null || Camera.main == null)
		{
			Console.WriteLine(name + " is not in sight");
			return false;
		}
		BoxCollider box = target.GetComponent<BoxCollider>();
		Vector3 point = target.transform.position + (box == null ? Vector3.zero : Vector3.Scale(target.transform.lossyScale, box.center));
		Input.mousePosition = Camera.main.WorldToScreenPoint(point);
		Input.mouseHeld = true;
		Frame();
		return true;
	}

	/// <summary>Moves the held mouse to the screen point in ten frames.</summary>
	static void Move(Vector3 to)
	{
		Vector3 from = Input.mousePosition;
		for (int i = 1; i <= 10; i++)
		{
			Input.mousePosition = Vector3.LerpUnclamped(from, new Vector3(to.x, to.y), i / 10f);
			Frame();
		}
	}

	static void Release()
	{
		Input.mouseHeld = false;
		Frame();
	}

	/// <summary>Presses at the first screen point, moves through the others a frame each, releases at the last.</summary>
	static void Path(Vector3[] points)
	{
		Input.mousePosition = points[0];
		Input.mouseHeld = true;
		Frame();
		foreach (Vector3 point in points.Skip(1))
		{
			Input.mousePosition = point;
			Frame();
		}
		Release();
	}

	/// <summary>What a person would see of an object.</summary>
	public static string Show(string name)
	{
		GameObject target = Find(name);
		if (target == null) return "no object " + name;
		Transform t = target.transform;
		string text = $"{name}: {(target.activeInHierarchy ? "active" : "inactive")} at {t.position} rotation {t.eulerAngles} scale {t.localScale}";
		foreach (Component part in target.GetComponents<Component>())
		{
			string state = part switch
			{
				Renderer r => $"{(r.enabled ? "shown" : "hidden")}, material {r.sharedMaterial.name}, texture {r.sharedMaterial.mainTexture?.name}, offset {r.sharedMaterial.GetTextureOffset("_MainTex")}",
				MeshFilter f => "vertices " + string.Join(" ", f.mesh.vertices.Select(v => v.y.ToString("0.###", CultureInfo.InvariantCulture))),
				Image i => $"{(i.enabled ? "shown" : "hidden")}, sprite {i.sprite?.name}, fill {i.fillAmount:0.##}",
				Button b => b.enabled ? "enabled" : "disabled",
				Text x => "\"" + x.text + "\"",
				Animator a => (a.enabled ? "" : "disabled, ") + string.Join(" ", a.Bools.Where(p => p.Value).Select(p => p.Key)),
				AudioSource s => s.isPlaying ? "playing" : "silent",
				ParticleSystem p => p.isPlaying ? "playing" : "still",
				Animation n => n.isPlaying ? "playing" : "still",
				Camera c => c.enabled && target.activeInHierarchy ? "looking" : "off",
				MonoBehaviour m => m.enabled ? "" : "disabled",
				_ => null
			};
			if (state != null) text += $"\n  {part.GetType().Name}{(state == "" ? "" : ": " + state)}";
		}
		return text;
	}
}
