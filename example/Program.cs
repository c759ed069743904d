/*
 * Runs one scene from the command line, then drives it from standard input. Main builds the race
 * or garage scene through Scenes and passes each non-blank input line to Command. Command splits
 * the line into a verb, an object name and an optional trailing number, acts on the scene through
 * Engine, Input or the named object, and returns one reply line. Show and Value turn an object's
 * components and public fields into that reply text. Frames advance only when a command runs them.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: `race [RACETYPE] [LEVEL]` or `garage` builds that scene, then each line of standard
/// input is a command (see README.md). The scripts' Debug lines print as they come.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		// The invariant culture makes parsing and printed numbers use a dot as the decimal
		// separator, whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Debug lines reach the console the moment they are written, interleaved with the command
		// replies.
		Engine.Output = Console.WriteLine;
		// Race type defaults to 0 and level to 2; an argument that is not a whole number makes
		// int.Parse throw.
		if (args.Length > 0 && args[0] == "race")
			Scenes.Race(args.Length > 1 ? int.Parse(args[1]) : 0, args.Length > 2 ? int.Parse(args[2]) : 2);
		else if (args.Length > 0 && args[0] == "garage")
			Scenes.Garage();
		else
		{
			Console.WriteLine("usage: race [RACETYPE] [LEVEL] | garage");
			// Exit code 2 marks a bad invocation; 0 is returned once input ends.
			return 2;
		}
		string line;
		// Reads until end of input; blank lines are skipped without a reply.
		while ((line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0)
				Console.WriteLine(Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
		return 0;
	}

	/// <summary>
	/// The last word counts as the number only when there are at least three words, and the object
	/// name is every word between verb and number. So "hold Horizontal 1" gives the name
	/// "Horizontal" and 1, while "show Main Camera" keeps "Main Camera" whole because "Camera" does
	/// not parse.
	/// </summary>
	static string Command(string[] words)
	{
		string verb = words[0], arg = words.Length > 1 ? words[1] : "";
		float number = 0;
		bool hasNumber = words.Length > 2 && float.TryParse(words[words.Length - 1], out number);
		string objectName = string.Join(" ", words.Skip(1).Take(words.Length - (hasNumber ? 2 : 1)));
		// The lookup runs for every verb, and Engine.Named also finds inactive objects.
		GameObject target = Engine.Named(objectName);
		switch (verb)
		{
			// When a guard fails, control falls to the bare case of the same verb further down,
			// which replies that nothing was found.
			case "wait" when float.TryParse(arg, out float seconds):
				Engine.Run(seconds);
				return "> frame " + Engine.frameCount;
			case "hold" when hasNumber:
				Input.Hold(objectName, number);
				return "> holding " + objectName + " = " + number;
			case "press" when Enum.TryParse(arg, out KeyCode key) && key != KeyCode.None:
				Input.Press(key);
				return "> " + key + " down next frame";
			case "click" when target != null && target.GetComponent<Button>() != null:
				bool ran = target.GetComponent<Button>().Click();
				// One frame is stepped after every click, even when the button did not run.
				Engine.Step();
				return ran ? "> clicked " + objectName : "> " + objectName + " is hidden or not interactable: nothing happens";
			case "turn" when target != null && hasNumber:
				// Multiplying on the left turns the object about the world's vertical axis by the
				// given degrees, on top of its current rotation.
				target.transform.rotation = Quaternion.Euler(0, number, 0) * target.transform.rotation;
				return "> " + objectName + " faces " + target.transform.eulerAngles.y.ToString("F0");
			case "show" when target != null:
				return Show(target);
			case "prefs":
				return PlayerPrefs.All.Any() ? string.Join("\n", PlayerPrefs.All.Select(p => "  " + p.Key + " = " + p.Value)) : "> no saved values";
			case "wait":
			case "hold":
			case "press":
			case "click":
			case "turn":
			case "show":
				return "> no such object, button or value: " + string.Join(" ", words.Skip(1));
			default:
				return "> unknown command: " + verb;
		}
	}

	static string Show(GameObject target)
	{
		string shown = "> " + target.name + " active=" + target.activeSelf + " position=" + target.transform.position
			+ " rotation=" + target.transform.eulerAngles;
		// Transform is skipped because its position and rotation are already printed; every other
		// component lists only its public instance fields.
		foreach (Component c in target.GetComponents<Component>().Where(c => !(c is Transform)))
			shown += "\n  " + c.GetType().Name + ": " + string.Join(", ",
				c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + "=" + Value(f.GetValue(c))));
		return shown;
	}

	static string Value(object value)
	{
		// The implicit bool is false for a destroyed object, so such an object prints "null"
		// rather than a stale name.
		if (value is UnityEngine.Object o)
			return o ? o.name : "null";
		if (value is string text)
			return "\"" + text.Replace("\n", "\\n") + "\"";
		// Lists and arrays print element by element through Value, so objects inside them also
		// show by name.
		if (value is IList list)
			return "[" + string.Join(", ", list.Cast<object>().Select(Value)) + "]";
		return value == null ? "null" : value.ToString();
	}
}
