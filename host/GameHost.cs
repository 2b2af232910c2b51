/*
 * Runs text commands against the objects that EngineHost holds. Start resets EngineHost with a
 * prefs file, registers every scene and prefab from Scenes, loads the named scene and steps once.
 * Run splits a line into at most four words and acts on the first one. It then flushes EngineHost,
 * and any exception other than OutOfMemoryException becomes an "error:" line, so one bad command
 * never ends a session. Find resolves NAME and NAME#N lookups for call, show and @ arguments. Show
 * turns an object's state into one line with parts separated by " | ".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's commands: call, key, axis, wait, show and list, as README describes them.
/// </summary>
public static class GameHost
{
	public static void Start(string scene, string prefsFile = "playerprefs.txt")
	{
		EngineHost.Reset(prefsFile);
		// The callback is set after Reset and before the first LoadScene, so the starting scene's
		// load can be reported as "scene NAME".
		EngineHost.SceneLoaded = name => Console.WriteLine("scene " + name);
		Scenes.Register();
		EngineHost.LoadScene(scene);
		EngineHost.Step(1);
	}

	/// <summary>Runs the lines and gives back what they printed (tests read it).</summary>
	public static string Run(params string[] lines)
	{
		// The finally block puts the old writer back even if a line throws, so later Console
		// output is not captured.
		TextWriter old = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { foreach (string line in lines) Run(line); }
		finally { Console.SetOut(old); }
		return output.ToString();
	}

	public static void Run(string line)
	{
		// The limit of four keeps the rest of the line together in w[3] with its spaces. For
		// example, "call Hud SetText hi there" gives w[3] = "hi there". RemoveEmptyEntries treats
		// runs of spaces as one.
		string[] w = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		// A blank or all-space line does nothing, and Flush is not called for it.
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				case "call":
					// call looks only at active objects. A missing w[1] or w[2] throws
					// IndexOutOfRangeException, which the catch prints as an error.
					GameObject target = Find(w[1], false);
					// When there is a fourth word, it goes through Arg and is passed as the single
					// message argument.
					if (w.Length > 3) target.SendMessage(w[2], Arg(w[3])); else target.SendMessage(w[2]);
					break;
				// Enum.Parse is case-sensitive, so the name must match a KeyCode member exactly.
				// One step follows the press so the key can be seen by Update.
				case "key": EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); EngineHost.Step(1); break;
				// The invariant culture makes "0.5" parse the same whatever the system locale is.
				case "axis": EngineHost.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
				case "wait": EngineHost.Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "show": Console.WriteLine(Show(Find(w[1], true))); break;
				case "list": foreach (GameObject go in EngineHost.Objects.Where(g => g.activeInHierarchy)) Console.WriteLine(EngineHost.PathOf(go)); break;
				// An unknown command still reaches Flush.
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
			// This point is reached only if the command did not throw, so a failing command skips
			// Flush.
			EngineHost.Flush();
		}
		catch (Exception e) when (!(e is OutOfMemoryException))
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	/// <summary>NAME or PATH, or NAME#N for the N-th (from 1) of that name; show also finds inactive objects.</summary>
	public static GameObject Find(string name, bool inactiveToo)
	{
		// Only a '#' after the first character splits the name. "Wheel#2" gives name "Wheel" and n
		// = 2, while "#2" is kept whole as the name. A non-number after '#' throws
		// FormatException.
		int n = 1, hash = name.LastIndexOf('#');
		if (hash > 0) { n = int.Parse(name.Substring(hash + 1)); name = name.Substring(0, hash); }
		// OrderBy is stable, so active matches come first in FindAll's order, then inactive ones.
		// NAME#N therefore counts active objects before inactive ones.
		var found = EngineHost.FindAll(name, inactiveToo).OrderBy(g => g.activeInHierarchy ? 0 : 1).ToList();
		if (found.Count < n) throw new ArgumentException("no object " + name + (n > 1 ? "#" + n : ""));
		return found[n - 1];
	}

	static object Arg(string a)
	{
		if (a == "true" || a == "false") return a == "true";
		if (a.StartsWith("@")) return Find(a.Substring(1), false);
		if (int.TryParse(a, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
		if (float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		return a;
	}

	public static string Show(GameObject go)
	{
		// Every line starts with the path, the active state and the local scale.
		var parts = new List<string> { EngineHost.PathOf(go), go.activeInHierarchy ? "active" : "inactive", "scale " + go.transform.localScale };
		foreach (Component c in go.GetComponents<Component>())
		{
			// Each component adds at most one part, from the first branch it matches.
			// SpriteRenderer is tested before the general Renderer branch, so sprites print a
			// colour and not a material. Newlines in Text are escaped so the output stays on one
			// line.
			if (c is Text t) parts.Add("text \"" + t.text.Replace("\n", "\\n") + "\"");
			else if (c is Image i) parts.Add("image " + (i.sprite ? i.sprite.name : "none") + " " + i.color + (i.enabled ? "" : " disabled"));
			else if (c is Toggle tg) parts.Add("toggle " + (tg.isOn ? "on" : "off"));
			else if (c is Slider s) parts.Add("slider " + s.value.ToString("0.###", CultureInfo.InvariantCulture));
			else if (c is SpriteRenderer sr) parts.Add("sprite " + sr.color);
			else if (c is Light l) parts.Add("light " + l.color);
			else if (c is LensFlare lf) parts.Add("flare " + lf.color);
			else if (c is Projector p) parts.Add("projector " + (p.enabled ? "on" : "off"));
			else if (c is Renderer r && r.material) parts.Add("material " + r.material.color + " " + (r.material.mainTexture ? r.material.mainTexture.name : "no texture") + (r.enabled ? "" : " disabled"));
			else if (c is Camera) parts.Add("angles " + go.transform.eulerAngles);
			else if (c is UITween u) parts.Add("tween " + u.tweenName + (u.shown ? " shown" : " hidden"));
		}
		Transform at = go.transform;
		// The world position and angles are added only when the object is away from the origin or
		// rotated, which keeps lines short for untouched objects.
		if (at.position != Vector3.zero || at.rotation != Quaternion.identity) parts.Add("at " + at.position + " angles " + at.eulerAngles);
		return string.Join(" | ", parts);
	}
}
