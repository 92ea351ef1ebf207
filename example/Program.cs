/*
 * Runs the game without a screen: it registers the scenes, opens scene 1 and then scene 2 at once,
 * and plays one command per standard-input line until input ends. Run splits each line on spaces
 * and passes the command to Engine (load, hit, key, wait) or to the helpers: Click calls a game
 * method by reflection, and Show prints the active objects as an indented tree. A failing command
 * only prints a message, and the next line is then read.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: opens the opening scene and vehicle selection, then plays the commands read from
/// standard input, one a line (see the README).
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load(1);
		Engine.Load(2);
		for (string line; (line = Console.ReadLine()) != null; )
		{
			Run(line);
		}
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
			case "":
				break;
			case "load":
				Engine.Load(int.Parse(w[1]));
				break;
			case "click":
				// Every argument after the method name is parsed as an int, so only int parameters
				// can be passed.
				Click(Find(w[1]), w[2], w.Skip(3).Select(a => (object)int.Parse(a)).ToArray());
				break;
			case "hit":
				Engine.Contact(Find(w[1]), Find(w[2]));
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(w[1]));
				break;
			case "wait":
				// Seconds become 20 ms frames, rounded half to even: 1.1 gives 55 frames and 0.01
				// gives none.
				for (int frames = (int)Math.Round(double.Parse(w[1]) / 0.02); frames > 0; frames--)
				{
					Engine.Frame(0.02f);
				}
				break;
			case "show":
				Show();
				break;
			default:
				throw new Exception("unknown command " + w[0]);
			}
		}
		catch (Exception e)
		{
			// Reflection wraps an exception thrown inside the called method in a
			// TargetInvocationException, so the inner exception carries the game's own message.
			Console.WriteLine("Cannot do \"" + line + "\": " + (e.InnerException ?? e).Message);
		}
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new Exception("no active object named " + name);
	}

	/// <summary>Presses a button wired to that public method of a component on the object.</summary>
	static void Click(GameObject target, string method, object[] args)
	{
		// The first component, in the order added, with a public method of that name (declared or
		// inherited) is used; an overloaded name throws AmbiguousMatchException.
		MonoBehaviour owner = target.GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetMethod(method) != null);
		if (owner == null)
		{
			throw new Exception(target.name + " has no method " + method);
		}
		owner.GetType().GetMethod(method).Invoke(owner, args);
	}

	static int Depth(Transform t)
	{
		return t.parent == null ? 1 : 1 + Depth(t.parent);
	}

	static void Show()
	{
		Console.WriteLine("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + ", time scale " + Time.timeScale);
		// Roots keep their place in this creation-ordered list, and the stable sort by depth then
		// lists every child of a root before any grandchild.
		GameObject[] shown = Engine.Objects();
		// Creation order, each object under its root, indented by depth.
		foreach (GameObject o in shown.OrderBy(o => Array.IndexOf(shown, o.transform.root.gameObject)).ThenBy(o => Depth(o.transform)))
		{
			string line = new string(' ', 2 * Depth(o.transform)) + o.name;
			Text text = o.GetComponent<Text>();
			Button button = o.GetComponent<Button>();
			Vector3 p = o.transform.position;
			if (text != null)
			{
				line += " \"" + text.text + "\"";
			}
			if (button != null)
			{
				line += button.interactable ? " [interactable]" : " [not interactable]";
			}
			if (o.GetComponent<Image>() != null)
			{
				line += " width " + o.transform.localScale.x.ToString("f2");
			}
			// The world position and yaw are printed only when the object is not at the origin.
			if (p.x != 0f || p.y != 0f || p.z != 0f)
			{
				line += " at " + p + " yaw " + o.transform.eulerAngles.y.ToString("f1");
			}
			Console.WriteLine(line);
		}
	}
}
