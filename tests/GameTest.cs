using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player afresh at level 0, with the game's shared state new.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		foreach (var shared in new[] { typeof(GameManager), typeof(GameManagerCake) })
			shared.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		Player.Start();
	}

	/// <summary>Plays the commands as a person would type them.</summary>
	protected static void Play(params string[] commands)
	{
		foreach (string command in commands) Player.Run(command);
	}

	protected static GameObject Obj(string name) => Player.Find(name);
	protected static T Get<T>(string name) => Player.Find(name).GetComponent<T>();
}
