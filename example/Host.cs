// Does the Unity host's part: starts the game on the StartMenu scene and turns typed commands
// into the player's input, one a line on standard input. Holds no game rule.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
	public static class Host
	{
		/// <summary>
		/// Takes the folder after "--data" as the persistent data path, or "." when the flag is
		/// absent or comes last, then runs one command per line until input ends or the game quits.
		/// </summary>
		public static void Main(string[] args)
		{
			int data = Array.IndexOf(args, "--data");
			Start(data >= 0 && data + 1 < args.Length ? args[data + 1] : ".");
			string line;
			while (!Application.HasQuit && (line = Console.ReadLine()) != null)
			{
				// With redirected input, each line is echoed so that a transcript shows every
				// command just before its output.
				if (Console.IsInputRedirected) Console.WriteLine("> " + line);
				Command(line);
			}
			// Quit does nothing more if a quit command has already run.
			Application.Quit();
		}

		// Registers the prefabs, placeholders and scenes, then opens the StartMenu.
		public static void Start(string dataPath)
		{
			// Clears every earlier object, asset and scene first, so Start can be called again for
			// a fresh game.
			PlayerLoop.Reset();
			Application.persistentDataPath = dataPath;
			Prefabs.Register();
			Scenes.Register();
			Command("load StartMenu");
		}

		// Runs one typed command and the frames it needs.
		public static void Command(string line)
		{
			// At most three words: the command, a target name, and the rest with its spaces kept,
			// so "type InputName Big Ram" gives the rest "Big Ram".
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;
			string arg = words.Length > 1 ? words[1] : "";
			string rest = words.Length > 2 ? words[2] : "";
			// Looked up for every command, among active objects only, so a hidden element counts
			// as absent.
			GameObject target = GameObject.Find(arg);
			Wire wire = target ? target.GetComponent<Wire>() : null;
			try
			{
				switch (words[0])
				{
					case "click":
						Image image = wire ? wire.GetComponent<Image>() : null;
						// A hold button has no Click and fails here, as does a button whose Image
						// is disabled.
						if (!image || !image.enabled || wire.Click == null) throw new ArgumentException("no button " + arg + " on the screen");
						Toggle toggle = wire.GetComponent<Toggle>();
						// The toggle flips before Click, so its handler reads the new state.
						if (toggle) toggle.isOn = !toggle.isOn;
						wire.Click();
						break;
					case "press":
					case "release":
						if (!wire || wire.Press == null) throw new ArgumentException("no hold button " + arg + " on the screen");
						(words[0] == "press" ? wire.Press : wire.Release)();
						break;
					case "key":
						// Only a rest of "down" presses the key and anything else releases it; key
						// names ignore case, so "key space down" works.
						Input.SetKey(Enum.Parse<KeyCode>(arg, true), rest == "down");
						break;
					case "type":
						Field<InputField>(target, arg).text = rest;
						if (wire) wire.EndEdit(rest);
						break;
					case "choose":
						// The value is set before Click, so the handler reads the chosen index.
						Field<Dropdown>(target, arg).value = int.Parse(rest);
						wire.Click();
						break;
					case "drag":
						// Only a vertical delta is sent, and begin and drag come in one go: "drag
						// PlayerSwipe -40" gives a delta of (0, -40).
						PointerEventData drag = new PointerEventData { delta = new Vector2(0, float.Parse(rest, CultureInfo.InvariantCulture)) };
						Field<IBeginDragHandler>(target, arg).OnBeginDrag(drag);
						Field<IDragHandler>(target, arg).OnDrag(drag);
						break;
					case "wait":
						// Runs frames of 0.02 s, at least one, so "wait 0.1" runs 5; it returns at
						// once, so no extra frame follows.
						PlayerLoop.Run(float.Parse(arg, CultureInfo.InvariantCulture));
						return;
					case "load":
						Application.LoadLevel(arg);
						break;
					case "show":
						Console.Write(Show());
						// Printing runs no frame, so the game stays where it was.
						return;
					case "quit":
						Application.Quit();
						return;
					default:
						throw new ArgumentException("commands: click, press, release, key, type, choose, drag, wait, load, show, quit");
				}
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException)
			{
				// Bad input, such as an unknown target or an unparsable number or key, prints an
				// error and runs no frame.
				Console.Error.WriteLine("error: " + e.Message);
				return;
			}
			catch (Exception e)
			{
				// An exception from a script is written as Unity's console would write it, and the
				// frame still runs.
				PlayerLoop.Report(e);
			}
			// A scene loaded by the command gets its Start before the next command.
			Scenes.Loaded = false;
			// A load set by the command happens at the end of this frame and the scene's builder
			// sets Loaded; the second frame then sends Start to the new scene's scripts.
			PlayerLoop.Frame();
			if (Scenes.Loaded) PlayerLoop.Frame();
		}

		static T Field<T>(GameObject target, string name)
		{
			// A missing target or component throws ArgumentException, so the command is reported
			// as bad input.
			T field = target ? target.GetComponent<T>() : default(T);
			if (field == null) throw new ArgumentException("no " + typeof(T).Name + " " + name + " on the screen");
			return field;
		}

		// The screen as text: each active object's text, sprite, toggle, value and bar length,
		// each pup's position and health, each sound that plays, and the mixers' volumes.
		public static string Show()
		{
			// Objects come in creation order, active ones only, with one line for each matching
			// component.
			List<string> lines = new List<string>();
			foreach (GameObject go in PlayerLoop.Objects)
			{
				string text = go.GetComponent<TextMesh>()?.text ?? go.GetComponent<Text>()?.text ?? go.GetComponent<InputField>()?.text;
				if (text != null) lines.Add(go.name + ": \"" + text + "\"");
				Sprite sprite = go.GetComponent<SpriteRenderer>()?.sprite ?? go.GetComponent<Image>()?.sprite;
				if (sprite) lines.Add(go.name + ": sprite " + sprite.name);
				Toggle toggle = go.GetComponent<Toggle>();
				// Toggles show their state; other elements show as buttons only when clicking them
				// would work.
				if (toggle) lines.Add(go.name + ": " + (toggle.isOn ? "on" : "off"));
				else if (go.GetComponent<Wire>()?.Click != null && go.GetComponent<Image>()?.enabled == true) lines.Add(go.name + ": button");
				Dropdown dropdown = go.GetComponent<Dropdown>();
				if (dropdown) lines.Add(go.name + ": " + dropdown.value);
				// Bars are the objects whose names end in _out, measured by their x scale, so a
				// scale of 0.5 prints "length 0.50".
				if (go.name.EndsWith("_out")) lines.Add(go.name + ": length " + go.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture));
				CharUnit unit = go.GetComponent<CharUnit>();
				// The int cast truncates health, so 12.9 prints 12.
				if (unit) lines.Add(go.name + ": x " + go.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture) + ", health " + (int)unit.Health);
				AudioSource audio = go.GetComponent<AudioSource>();
				if (audio && audio.isPlaying) lines.Add(go.name + ": playing " + audio.clip.name);
			}
			// Volumes print only when a scene set the mixers; every load clears them, and only
			// Game sets them.
			if (Scenes.Music != null && Scenes.Music.GetFloat("MyExposedParam", out float music) && Scenes.Sound.GetFloat("MyExposedParam", out float sound))
				lines.Add("volume: music " + music + " dB, sound " + sound + " dB");
			return string.Join(Environment.NewLine, lines) + Environment.NewLine;
		}
	}
}
