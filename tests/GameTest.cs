using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, from saved prefs, and drives it with the example's commands.
/// </summary>
public abstract class GameTest
{
	protected void Begin(params string[] prefs)
	{
		Global.TrainSelect = 0;
		Global.ships = new ShipRecord[7];
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, prefs);
		Program.Start(file);
	}

	protected string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		foreach (string command in commands)
		{
			Program.Execute(command, output);
		}
		return output.ToString();
	}

	// From the menu into the battle with the chosen ship, past the tutor's pause.
	protected void Battle()
	{
		Run("click Shop SaveLocalData", "click FireShop loadinglevel", "frames 3", "click GameManager ChangeState Play");
	}

	protected static GameObject Named(string name)
	{
		return Array.Find(Engine.Objects, o => o.name == name);
	}

	protected static T Get<T>(string name)
	{
		return Named(name).GetComponent<T>();
	}

	protected static Ship Player
	{
		get { return Get<Ship>("ShipPlayer"); }
	}

	// Runs frames one at a time and counts the distinct objects of that name seen on the way.
	protected int Spawned(string name, int frames)
	{
		System.Collections.Generic.HashSet<GameObject> seen = new System.Collections.Generic.HashSet<GameObject>();
		for (int i = 0; i < frames; i++)
		{
			Run("frames 1");
			seen.UnionWith(Array.FindAll(Engine.Objects, o => o.name == name));
		}
		return seen.Count;
	}

	protected static int Count(string name)
	{
		return Array.FindAll(Engine.Objects, o => o.name == name).Length;
	}
}
