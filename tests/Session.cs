// Plays the example's own street from typed commands and reads what it printed and what the scene holds.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Session : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Session() : this(false) { }

	protected Session(bool android)
	{
		Console.SetOut(output);
		UnityEngine.Random.seed = 7;
		Program.Start(android);
	}

	public void Dispose() { Console.SetOut(console); }

	public string Printed { get { return output.ToString(); } }

	public static T Get<T>(string name = null) where T : Component
	{
		return Engine.Scene.Where(g => name == null || g.name == name).Select(g => g.GetComponent<T>()).First(c => c != null);
	}

	public static GameObject Obj(string name) { return Engine.Scene.First(g => g.name == name); }

	public static GameController GC { get { return Get<GameController>(); } }
	public static Player Player { get { return Get<Player>(); } }

	public void Play(params string[] lines) { foreach (string line in lines) Program.Command(line); }

	// A click at the object's place on screen.
	public void Click(GameObject g)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(g.transform.position);
		Play("click " + s.x + " " + s.y);
	}

	public void Walk(float x)
	{
		Player.ChangePlayerPos(new Vector3(x, Player.transform.position.y, Player.transform.position.z));
		Play("wait 0.05");
	}

	// In scene 1, just right of the stairs down.
	public static void BesideTheStairs()
	{
		Player.ChangePlayerPos(new Vector3(-36.6f, -1.3f, -1.3f));
		GC.ChangeScene(1);
		Camera.main.transform.position = new Vector3(-36, 0, -10);
	}

	// A night through the day controller, as the game's clock ends each day.
	public void Night()
	{
		DayController dc = Get<DayController>();
		dc.Show();
		Play("wait 0.1");
		dc.Hide();
	}

	public static string Texture(GameObject g) { return g.renderer.material.GetTexture("_MainTex").name; }
}
