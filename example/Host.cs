// The host: does the engine's part for a player at a console. It loads the MainMenu scene, then
// reads one command a line (a button press or animation event, wait, enter, exit, look) and runs
// a frame after each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	public static void Main () {
		Run (Console.In);
	}

	public static void Run (TextReader input) {
		Application.bundleIdentifier = "com.sample.drivinggame";
		Engine.scenes = new (string, Action)[] { ("MainMenu", Scenes.MainMenu), ("Gameplay", Scenes.Gameplay) };
		// Engine state is static, so a quit left over from an earlier run would end this loop
		// before its first command.
		Engine.quit = false;
		Application.LoadLevel ("MainMenu");
		// A zero-time frame runs Start on the menu's active scripts before any command is read.
		Engine.RunFrame (0);
		string line;
		while (!Engine.quit && (line = input.ReadLine ()) != null) {
			Command (line, line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			Engine.RunFrame (0);
		}
	}

	static void Command (string line, string[] words) {
		float seconds;
		int value = 0;
		if (words.Length == 0) {
			return;
		} else if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// Each second becomes ten frames of 0.1 s, rounded: "wait 2.9" runs 29 frames and
			// "wait 0.04" runs none.
			for (int i = (int) Math.Round (seconds * 10); i > 0; i--) {
				Engine.RunFrame (0.1f);
			}
		} else if ((words [0] == "enter" || words [0] == "exit") && words.Length == 3) {
			GameObject trigger = Engine.objects.Find (o => o.name == words [1]);
			if (trigger == null) {
				Debug.Log ("No object named " + words [1]);
				return;
			}
			// The contact stays in the scene until the next load and carries the third word as its
			// tag. Its Collider is what the trigger's handlers receive.
			GameObject contact = new GameObject ("contact");
			contact.tag = words [2];
			trigger.SendMessage (words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", contact.AddComponent<Collider> ());
		} else if (words [0] == "look" && words.Length == 1) {
			foreach (Text text in Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<Text> ())) {
				Debug.Log (text.name + ": " + text.text);
			}
		} else if (words.Length > 2 || words.Length == 2 && !int.TryParse (words [1], out value)) {
			Debug.Log ("Unknown command: " + line);
		} else {
			// Only public methods with no parameters or a single int parameter can match, because
			// the argument list is either empty or holds one int.
			object[] args = words.Length == 2 ? new object[] { value } : new object[0];
			// ToList copies the components first, because a called method may load a scene and
			// clear Engine.objects. Only the first match in scene order is called.
			foreach (Component c in Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<Component> ()).ToList ()) {
				MethodInfo m = c.GetType ().GetMethods ().FirstOrDefault (f => f.Name == words [0] && !f.IsStatic && !f.IsGenericMethod && f.GetParameters ().Select (p => p.ParameterType).SequenceEqual (args.Select (a => a.GetType ())));
				if (m != null) {
					Engine.Call (c, m, args);
					return;
				}
			}
			Debug.Log ("No active object has " + line);
		}
	}
}
