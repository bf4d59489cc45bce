// The start: does the engine's part and no more. Loads the first scene and runs the frame loop,
// taking one command a line from standard input (tap, press, release, drag, type, wait, show, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Frames run after the first scene loads and after every command except quit, so its effects
	/// settle before the next line is read.
	/// </summary>
	private const int FRAMES_AFTER_COMMAND = 5;
	private const int DRAG_FRAMES = 10;

	public static void Main()
	{
		Engine.LoadScene(GameConst.SCENE_NAME_INIT);
		Engine.RunFrames(FRAMES_AFTER_COMMAND);
		string line;
		// The loop ends at the end of input, when ReadLine returns null, or on a quit line.
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
			{
				continue;
			}
			// The command is the text before the first space and the argument is the trimmed rest;
			// for example "type Login/Name = Bob" gives "type" and "Login/Name = Bob".
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string argument = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
			if (command == "quit")
			{
				break;
			}
			Run(command, argument);
			Engine.RunFrames(FRAMES_AFTER_COMMAND);
		}
	}

	private static void Run(string command, string argument)
	{
		switch (command)
		{
		case "tap":
			GameObject target = Engine.Find(argument);
			if (target == null)
			{
				Console.WriteLine("no active object at " + argument);
				return;
			}
			UICamera.Tap(target);
			break;
		case "type":
			int equals = argument.IndexOf('=');
			// The argument splits at its first '=': the trimmed left side is the object path and
			// the trimmed right side is the value, so "Login/Name = Bob" sets "Bob". Without an
			// '=', the field stays null and the message is printed.
			GameObject field = equals < 0 ? null : Engine.Find(argument.Substring(0, equals).Trim());
			UIInput input = field == null ? null : field.GetComponent<UIInput>();
			if (input == null)
			{
				Console.WriteLine("no input field at " + argument);
				return;
			}
			input.value = argument.Substring(equals + 1).Trim();
			break;
		case "drag":
			// Expects the start x and y, then the end x and y, parsed in the invariant culture so
			// "1.5" reads the same under any locale. Fewer than four numbers, or text that is not
			// a number, throws.
			float[] p = Array.ConvertAll(argument.Split(' ', StringSplitOptions.RemoveEmptyEntries), v => float.Parse(v, CultureInfo.InvariantCulture));
			Input.Drag(new Vector2(p[0], p[1]), new Vector2(p[2], p[3]), DRAG_FRAMES);
			break;
		case "press":
		case "release":
			GameObject pressed = Engine.Find(argument);
			if (pressed == null)
			{
				Console.WriteLine("no active object at " + argument);
				return;
			}
			UICamera.Press(pressed, command == "press");
			break;
		case "wait":
			// The argument is in seconds, parsed in the invariant culture.
			Engine.RunSeconds(float.Parse(argument, CultureInfo.InvariantCulture));
			break;
		case "show":
			foreach (string text in Show())
			{
				Console.WriteLine(text);
			}
			break;
		default:
			Console.WriteLine("unknown command: " + command);
			break;
		}
	}

	/// <summary>
	/// Every active label, slider and sprite under the UI roots, one "path: text" line each, in hierarchy order.
	/// </summary>
	public static List<string> Show()
	{
		List<string> lines = new List<string>();
		foreach (GameObject root in Engine.Roots)
		{
			foreach (UIRoot uiRoot in root.GetComponentsInChildren<UIRoot>(false))
			{
				Show(uiRoot.transform, lines);
			}
		}
		return lines;
	}

	private static void Show(Transform transform, List<string> lines)
	{
		// An inactive object's whole subtree is skipped.
		if (!transform.gameObject.activeInHierarchy)
		{
			return;
		}
		UILabel label = transform.GetComponent<UILabel>();
		if (label != null)
		{
			lines.Add(Engine.GetPath(transform.gameObject) + ": " + label.text);
		}
		UISlider slider = transform.GetComponent<UISlider>();
		if (slider != null)
		{
			// Up to two decimals with no trailing zeros: 0.456 prints "0.46" and 1 prints "1".
			lines.Add(Engine.GetPath(transform.gameObject) + ": " + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
		}
		UISprite sprite = transform.GetComponent<UISprite>();
		if (sprite != null)
		{
			lines.Add(Engine.GetPath(transform.gameObject) + ": " + sprite.spriteName);
		}
		// Depth-first order: an object's own lines, up to three, come before those of its
		// children.
		foreach (Transform child in transform)
		{
			Show(child, lines);
		}
	}
}
