/*
 * Runs a scene headless, driven by text commands read from standard input. Main may first set the
 * system language from GAME_LANGUAGE, then starts the scene and prints the header and the full
 * screen. For each line it echoes the line, hands the tokens to Run, and prints the header with
 * the whole screen after "show" or only the changes otherwise. Blank lines and lines starting with
 * "#" are skipped. An unknown verb prints the command list and no screen, and an exception is
 * printed after "!" before the loop goes on.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: registers the scenes, loads the one named by the first argument (default "UI2") and
/// plays the commands read from standard input, one a line (see README).
/// </summary>
public static class Program
{
	/// <summary>
	/// Parses with the invariant culture, so "0.5" reads the same whatever the machine's locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Main(string[] args)
	{
		string language = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
		// The name is matched ignoring case, so "english" and "English" both work; a name that is
		// not a SystemLanguage throws before any scene loads.
		if (language != null) Host.SystemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), language, true);
		Scenes.Start(args.Length > 0 ? args[0] : "UI2");
		var screen = new ScreenPrinter();
		Header();
		screen.Show(Console.Out);
		string line;
		// Stops on end of input or as soon as a command made the game quit.
		while (!Host.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			try
			{
				if (!Run(a)) { Console.WriteLine("? commands: click <button>, wait <s>, key <KeyCode>, slider <path> <0..1>, select <popup> <item>, drag <path> <dx> <dy>, send <object> <method>, show"); continue; }
			}
			catch (Exception e) { Console.WriteLine("! " + e.Message); }
			Header();
			if (a[0] == "show") screen.Show(Console.Out); else screen.Diff(Console.Out);
		}
		if (Host.HasQuit) Console.WriteLine("quit");
	}

	static void Header()
	{
		Console.WriteLine("scene=" + Application.loadedLevelName + " state=" + GameR.gameState);
	}

	/// <summary>
	/// Returns false only for an unknown verb. A missing argument throws instead (float.Parse of ""
	/// or a[2] out of range), and Main prints that error.
	/// </summary>
	static bool Run(string[] a)
	{
		string arg = a.Length > 1 ? a[1] : "";
		switch (a[0])
		{
			// Every token after the verb is part of the name, so "click Play Btn" taps "Play Btn".
			case "click": Scenes.Click(string.Join(" ", a, 1, a.Length - 1)); return true;
			case "wait": Host.Wait(F(arg)); return true;
			case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); Scenes.Step(); return true;
			case "slider": Scenes.Active(arg).GetComponent<UISlider>().value = F(a[2]); Scenes.Step(); return true;
			case "select": Scenes.Active(arg).GetComponent<UIPopupList>().value = string.Join(" ", a, 2, a.Length - 2); Scenes.Step(); return true;
			case "drag":
				GameObject go = Scenes.Active(arg);
				// The drag is the start, one move by (dx, dy) and the end. An object without these
				// handlers just ignores them.
				go.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
				go.SendMessage("OnDrag", new Vector2(F(a[2]), F(a[3])), SendMessageOptions.DontRequireReceiver);
				go.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
				Scenes.Step();
				return true;
			case "send": Scenes.Active(arg).SendMessage(a[2]); Scenes.Step(); return true;
			case "show": return true;
		}
		return false;
	}
}
