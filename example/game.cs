/*
 * Reads the player's commands from standard input until it ends, and turns each one into engine
 * input, a scene load, frame steps or a printed report. start resets the engine, registers the
 * scenes and queues scene 0. A load only happens at the end of a frame, so start's single Step is
 * what builds scene 0. command only sets Host's input fields; the next Step reads them and clears
 * back and tap, while finger, drag and tilt hold until changed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

// The host: starts the engine stand-in with the game's scenes, hands it the player's typed
// input, one command a line, and steps the frames. Every result comes from the scripts in src/.
public static class game {
	public static void start () {
		Host.Reset ();
		scenes.Register ();
		Application.LoadLevel (0);
		Host.Step ();
	}

	static void Main () {
		start ();
		for (string line; (line = Console.ReadLine ()) != null;)
			command (line);
	}

	public static void command (string line) {
		// Splits on whitespace but keeps a quoted run, without its quotes, as one word, so enter
		// car1 "Count collider" gives three words.
		string[] w = Regex.Matches (line, "\"([^\"]*)\"|(\\S+)").Select (m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray ();
		switch (w.FirstOrDefault ()) {
		// A blank line yields no words, and FirstOrDefault gives null.
		case null:
			break;
		case "frames":
			for (int i = int.Parse (w[1]); i > 0; i--)
				Host.Step ();
			break;
		case "tap":
			Host.tap = new Vector2 (float.Parse (w[1]), float.Parse (w[2]));
			break;
		case "touch":
			// "touch on 5" holds a finger dragging 5 until another touch command; without a third
			// word the drag is 0.
			Host.finger = w[1] == "on";
			Host.drag = w.Length > 2 ? float.Parse (w[2]) : 0;
			break;
		case "tilt":
			Host.tilt = float.Parse (w[1]);
			break;
		case "back":
			Host.back = true;
			break;
		case "enter":
		case "exit":
			// Find sees only active objects, so a car that is still inactive cannot be named.
			GameObject obj = GameObject.Find (w[1]), other = GameObject.Find (w[2]);
			if (obj == null || other == null)
				Console.WriteLine ("no object " + (obj == null ? w[1] : w[2]));
			else
				Host.Trigger (w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", obj, other);
			break;
		case "load":
			Application.LoadLevel (w[1]);
			// Step right away, so the new scene is built before the next command runs.
			Host.Step ();
			break;
		case "show":
			show ();
			break;
		default:
			Console.WriteLine ("unknown command " + w[0]);
			break;
		}
	}

	static void show () {
		Console.WriteLine ("scene " + Application.loadedLevelName);
		foreach (Drawn d in Host.drawn)
			Console.WriteLine (d);
		// Traffic prefabs were taken out of Host.objects, so only their spawned copies and active
		// cars are listed.
		foreach (GameObject g in Host.objects.Where (g => g.activeInHierarchy && g.GetComponent<Rigidbody> () != null))
			Console.WriteLine ("car " + g.name + " " + g.transform.position);
		Console.WriteLine ("speed " + carcontroll.currentspeed + " top " + carcontroll.topspeed.ToString ("0.#") + " points " + carcontroll.point
			+ " nitro " + NosTankHud.barDisplay.ToString ("0.###") + " money " + PlayerPrefs.GetFloat ("t_money") + " car " + car_select_scean_script.car_select_count
			+ " timescale " + Time.timeScale + " banner " + (Menu.admob != null && Menu.admob.bannerShown ? "on" : "off"));
	}
}
