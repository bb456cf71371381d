using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player afresh at level 0, with the game's shared state new.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		typeof(GameManager).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		Player.Start();
	}

	/// <summary>Plays the commands as a person would type them; returns what the game printed.</summary>
	protected static string Play(params string[] commands)
	{
		var output = new StringWriter();
		TextWriter before = Console.Out;
		Console.SetOut(output);
		try { foreach (string command in commands) Player.Run(command); }
		finally { Console.SetOut(before); }
		return output.ToString();
	}

	protected static GameObject Obj(string name) => Player.Find(name);
	protected static T Get<T>(string name) => Player.Find(name).GetComponent<T>();
}
