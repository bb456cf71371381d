// The level builders stand in for the game's .unity scene files, which are not written: each level
// holds the objects that its scripts find by name or take in fields, wired as the scene would wire
// them. The art is blank: empty textures, sprites, materials and clips.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Levels
{
	/// <summary>Level 0, the main menu.</summary>
	public static void MainMenu()
	{
		Obj("Bg", typeof(AudioSource), typeof(SoundController));
		Obj("PlaySound", typeof(AudioSource));
		var menu = Obj("MainMenu").AddComponent<MainMenuGranny>();
		menu.MoreURL = "https://play.google.com/store/apps/developer?id=ExampleStudio";
		menu.PlayAnimator = Ui("Intro", null, typeof(Animator)).GetComponent<Animator>();
		Ui("Play", null).Clicks(menu.PlayBtn).AddComponent<ButtonRotation>();
		Ui("More", null).Clicks(menu.MoreBtn);
		menu.SelectionScreen = Ui("SelectionScreen", null, typeof(Animator)).Hide();
		menu.SelectionAnim = menu.SelectionScreen.GetComponent<Animator>();
		Ui("Cookies", menu.SelectionScreen).Clicks(menu.CookiesMaker);
		Ui("ChessCake", menu.SelectionScreen).Clicks(menu.ChessCakeMaker);
		menu.LoadingScreen = Ui("LoadingScreen", null).Hide();
		menu.FillBar = Ui("FillBar", menu.LoadingScreen, typeof(Image)).GetComponent<Image>();
		menu.FillBar.fillAmount = 0;
		var play2 = Ui("Play2", null).AddComponent<MainMenu>();
		play2.gameObject.Clicks(play2.PlayBtn);

		var sun = Obj("Sun").AddComponent<Rotation>();
		sun.rotationZ = 45; sun.time = 2; sun.delaySecond = 4; sun.two = true;
		sun.etype = iTween.EaseType.linear;
		Obj("Clouds", typeof(Renderer), typeof(ScrollingUVs_Layers));
		var water = Obj("Water", typeof(MeshFilter), typeof(WaveGen)).GetComponent<MeshFilter>();
		var grid = new Vector3[16];
		for (int i = 0; i < grid.Length; i++) grid[i] = new Vector3(i % 4, 0, i / 4);
		water.mesh.vertices = grid;
	}

	static GameObject Obj(string name, params Type[] parts) => new GameObject(name, parts);

	/// <summary>A UI object, with a RectTransform, under the parent.</summary>
	static GameObject Ui(string name, GameObject parent, params Type[] parts)
	{
		var made = new GameObject(name, Append(parts, typeof(RectTransform)));
		return parent == null ? made : made.Under(parent);
	}

	static Type[] Append(Type[] parts, Type more)
	{
		Array.Resize(ref parts, parts.Length + 1);
		parts[^1] = more;
		return parts;
	}

	/// <summary>Puts the child under the parent with its local position and scale, as a scene saves them.</summary>
	static GameObject Under(this GameObject child, GameObject parent)
	{
		Vector3 local = child.transform.localPosition, scale = child.transform.localScale;
		child.transform.SetParent(parent.transform);
		child.transform.localPosition = local;
		child.transform.localScale = scale;
		return child;
	}

	static GameObject At(this GameObject made, float x, float y, float z = 0)
	{
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	static GameObject Hide(this GameObject made)
	{
		made.SetActive(false);
		return made;
	}

	/// <summary>A camera tagged "MainCamera" over the world point x, y, its view 2 * size world units high.</summary>
	static GameObject Camera(string name, float x, float y, float size, params Type[] parts)
	{
		var made = Obj(name, Append(parts, typeof(Camera))).At(x, y, -10);
		made.tag = "MainCamera";
		made.GetComponent<Camera>().orthographicSize = size;
		return made;
	}

	/// <summary>A box collider of the given size, for clicks, drags and drops.</summary>
	static GameObject Box(this GameObject made, float width, float height, float depth = 1)
	{
		(made.GetComponent<BoxCollider>() ?? made.AddComponent<BoxCollider>()).size = new Vector3(width, height, depth);
		return made;
	}

	/// <summary>Wires the object's button, made if missing, to the action.</summary>
	static GameObject Clicks(this GameObject made, UnityAction action)
	{
		(made.GetComponent<Button>() ?? made.AddComponent<Button>()).onClick.AddListener(action);
		return made;
	}

	/// <summary>Sets a private serialized field, as the scene's saved values would.</summary>
	static void Set(object script, string field, object value) =>
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(script, value);
}
