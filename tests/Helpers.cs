/*
 * Base for the scene tests: its constructor clears PlayerPrefs and reruns Program.Setup, so each
 * test starts at the menu. Run and Output capture what is printed by swapping Console.Out, and
 * they restore it even when the action throws.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public abstract class Scenes {
	protected Scenes () {
		PlayerPrefs.DeleteAll ();
		Program.Setup ();
	}

	// What the action printed.
	protected static string Output (Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		}
		finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	// Runs the example's commands and returns what they printed.
	protected static string Run (params string[] commands) {
		return Output (() => Array.ForEach (commands, Program.Do));
	}

	protected static string[] Click (params string[] names) {
		return names.Select (n => "click " + n).ToArray ();
	}

	protected static T Find<T> () {
		return UnityEngine.Object.FindObjectOfType<T> ();
	}
}
