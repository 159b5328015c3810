// The host: starts the game at scene 0 and reads commands, one a line, from standard input until
// its end or Application.Quit. Each command but wait and show is followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// LoadLevel calls Engine.Scenes[index] at once, so the builders must be registered before
		// it.
		Scenes.Register();
		Engine.LoadLevel(0);
		// This first frame runs the scene's Awake and Start before any command is read.
		Engine.Frame();
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			// A failing command prints "! " and its message, and the loop goes on. Exceptions from
			// scripts reached by SendMessage arrive wrapped in TargetInvocationException, so the
			// inner one is shown.
			try { Run(w); }
			catch (Exception e) { Console.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e).Message); }
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Named(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			// "wait 1" runs Math.Round(1 / 0.02) = 50 frames, then returns without the extra
			// frame.
			case "wait": Engine.Run(F(w[1])); return;
			// Inactive objects are searched too, before falling back to Named.
			case "show": Show(Engine.Objects.FirstOrDefault(o => o.name == w[1]) ?? Named(w[1])); return;
			case "load": Engine.LoadLevel(int.Parse(w[1])); break;
			case "move": Named(w[1]).transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4])); break;
			// With no Rigidbody, GetComponent gives null and the command fails with a "! " line.
			case "push": Named(w[1]).GetComponent<Rigidbody>().velocity = new Vector3(F(w[2]), F(w[3]), F(w[4])); break;
			case "touch": Input.AddTouch(F(w[1]), F(w[2])); break;
			case "release": Input.ReleaseTouches(); break;
			case "tilt": Input.acceleration = new Vector3(F(w[1]), 0, 0); break;
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
			default:
				object arg = null;
				// "Player Boost 3" sends int 3, "2.5" sends a float and "on" sends a string. With
				// only two words, arg stays null.
				if (w.Length > 2)
				{
					if (int.TryParse(w[2], out int i)) arg = i;
					else if (float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) arg = f;
					else arg = w[2];
				}
				Named(w[0]).SendMessage(w[1], arg);
				break;
		}
		Engine.Frame();
	}

	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + " active=" + o.activeSelf + " position=" + o.transform.position + " rotation=" + o.transform.rotation + " scale=" + o.transform.localScale);
		foreach (Component c in o.GetComponents().Where(c => !(c is Transform)))
		{
			Console.WriteLine("  " + c.GetType().Name);
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				// Members declared on Component or Object are skipped, but Behaviour's enabled
				// still shows.
				if (m.DeclaringType == typeof(Component) || m.DeclaringType == typeof(UnityEngine.Object) || !(m is FieldInfo || m is PropertyInfo)) continue;
				object v = m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c);
				// Arrays print their elements' ToString, which for engine objects is the name,
				// e.g. [Lock1, Lock2].
				if (v is Array a) v = "[" + string.Join(", ", a.Cast<object>()) + "]";
				Console.WriteLine("    " + m.Name + " = " + v);
			}
		}
	}
}
