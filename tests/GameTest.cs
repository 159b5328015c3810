using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh install at the main menu, as the host does.</summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Engine.Reset();
		Scenes.Register();
		Console.SetOut(output);
		Engine.LoadLevel(0);
		Engine.Frame();
	}

	/// <summary>A script's exception is logged by the engine and play goes on; no test expects one.</summary>
	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.DoesNotMatch("Exception: .*", Regex.Replace(output.ToString(), "Exception: .* at " + Regex.Escape(tolerated ?? "-"), ""));
	}

	/// <summary>Where the game's own code throws after the tested work is done, the test names the place.</summary>
	protected string tolerated;

	protected static GameManager Game { get { return GameManager.Instance; } }

	/// <summary>The scene's object of that name, active or not.</summary>
	protected static GameObject Obj(string name) { return Engine.Objects.First(o => o.name == name); }

	protected static T Script<T>(string name) { return Obj(name).GetComponent<T>(); }

	protected static void Press(string name, string method, object arg = null)
	{
		GameObject.Find(name).SendMessage(method, arg);
		Engine.Frame();
	}

	protected int Count(string text) { return Regex.Matches(output.ToString(), Regex.Escape(text)).Count; }

	/// <summary>Career mode from the menu, through track selection, into the delivery game.</summary>
	protected static void Delivery(int level, int saved = 10)
	{
		PlayerPrefs.SetInt("trackcounter", saved);
		Engine.LoadLevel(0);
		Engine.Frame();
		Press("MainObject", "SelectModeUp", 2);
		Engine.Frame();
		Press("Selection", "SelectTrack", level);
		Engine.Run(1.6f);
	}

	/// <summary>Scene 3 is loaded by nothing in the game: opened by index, as the editor does.</summary>
	protected static void PoliceBus(int level)
	{
		Game.currentLevel = level;
		Engine.LoadLevel(3);
		Engine.Frame();
	}

	/// <summary>Drives the active vehicle into the active stop marker.</summary>
	protected static void ReachStop()
	{
		ActiveVehicle().transform.position = GameObject.Find("DryPort").transform.position;
		Engine.Frame();
		Engine.Frame();
	}

	protected static GameObject ActiveVehicle()
	{
		return new[] { "MilkTankerPlayer", "TruckPlayer", "MilkVanPlayer" }.Select(Obj).FirstOrDefault(v => v.activeSelf);
	}
}
