// The host's part: starts the street (level 1), plays typed commands as input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Holds the texts visible in the previous frame. Step replaces the whole set each frame, so a
	/// text that vanishes for even one frame is printed again when it returns.
	/// </summary>
	static HashSet<string> shown = new HashSet<string>();
	const string Usage = "commands: wait S | hold left|right S | click X Y | touch X Y S | look";

	public static void Main(string[] args)
	{
		// Passing --android anywhere among the arguments picks the Android platform; otherwise the
		// Linux player is used.
		Start(args.Contains("--android"));
		string line;
		// Reading stops at end of input. A missing word or a number that does not parse prints the
		// usage line, and the loop goes on.
		while ((line = Console.ReadLine()) != null)
			try { Command(line); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine(Usage); }
	}

	public static void Start(bool android)
	{
		Engine.Platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Street.Register();
		Engine.LoadLevel(1);
		shown.Clear();
	}

	public static void Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Invariant culture makes "0.5" parse the same in any locale. Asking for a word the line
		// lacks throws IndexOutOfRangeException, which Main turns into the usage line.
		float F(int i) { return float.Parse(w[i], CultureInfo.InvariantCulture); }
		switch (w[0])
		{
			case "wait": Run(F(1)); break;
			case "hold":
				float held = F(2);
				// Only "left" gives -1; any other word, not just "right", gives 1.
				Engine.Axis = w[1] == "left" ? -1 : 1;
				Run(held);
				Engine.Axis = 0;
				// One more frame with the axis at 0 lets the game see the release.
				Step();
				break;
			case "click":
				Input.mousePosition = new Vector3(F(1), F(2), 0);
				Engine.Click = true;
				Step();
				break;
			case "touch":
				Vector2 p = new Vector2(F(1), F(2));
				float touched = F(3);
				// A touch runs as one Began frame, then S seconds of Stationary frames, then one
				// Ended frame, then an empty array.
				Engine.Touches = new[] { new Touch { position = p, phase = TouchPhase.Began } };
				Step();
				Engine.Touches = new[] { new Touch { position = p, phase = TouchPhase.Stationary } };
				Run(touched);
				Engine.Touches = new[] { new Touch { position = p, phase = TouchPhase.Ended } };
				Step();
				Engine.Touches = new Touch[0];
				break;
			case "look": Look(); break;
			default: Console.WriteLine(Usage); break;
		}
	}

	static void Run(float seconds)
	{
		// With 1 second and 0.25 per frame, t runs 0, 0.25, 0.5 and 0.75, giving four frames. At
		// 1.0 the test 1.0 < 0.875 fails, and the half-frame margin keeps float drift from adding
		// a fifth.
		for (float t = 0; t < seconds - Engine.FrameTime / 2; t += Engine.FrameTime) Step();
	}

	// One frame; each GUI text is printed with the game time when it first appears.
	static void Step()
	{
		Engine.Frame();
		HashSet<string> now = new HashSet<string>();
		foreach (GUI.Item item in Engine.Drawn)
		{
			if (string.IsNullOrEmpty(item.text) || item.alpha <= 0) continue;
			string text = (item.style == null ? "" : item.style + ": ") + item.text.Replace("\n", " / ");
			// now.Add drops repeats within one frame, and only texts missing from the last frame
			// are printed.
			if (now.Add(text) && !shown.Contains(text)) Console.WriteLine("[" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "] " + text);
		}
		shown = now;
	}

	static void Look()
	{
		Camera cam = Camera.main;
		GameObject gc = GameObject.FindWithTag("GameController");
		GameController state = gc == null ? null : gc.GetComponent<GameController>();
		Console.WriteLine("level " + Application.loadedLevel + ", camera at " + cam.transform.position
			+ (state == null ? "" : ", day " + state.currDay + ", karma " + state.karma + ", money " + state.money));
		foreach (GameObject g in Engine.Scene.Where(g => g.activeInHierarchy && g.renderer != null && g.renderer.enabled))
		{
			Vector3 s = cam.WorldToScreenPoint(g.transform.position);
			// Objects off the screen and the camera's own children, such as the black box and the
			// move buttons, are left out.
			if (s.x < 0 || s.x > Screen.width || s.y < 0 || s.y > Screen.height || g.transform.parent == cam.transform) continue;
			Texture tex = g.renderer.material.GetTexture("_MainTex");
			Console.WriteLine("  " + g.name + " at (" + (int)s.x + ", " + (int)s.y + ") " + (tex == null ? "" : tex.name));
		}
		foreach (GUI.Item item in Engine.Drawn.Where(i => i.alpha > 0))
			Console.WriteLine("  GUI " + (item.style ?? "") + " \"" + item + "\" alpha " + item.alpha.ToString("0.00", CultureInfo.InvariantCulture));
	}
}
