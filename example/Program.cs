// The start: builds the scenes, loads "Menu", then plays the typed commands (see README) until the input ends.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Load("Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try
			{
				if (w[0] == "click") Click(w[1]);
				else if (w[0] == "drag") Drag(w[1], float.Parse(w[2]), float.Parse(w[3]));
				else if (w[0] == "release") Release();
				else if (w[0] == "wait") Host.Frames(float.Parse(w[1]));
				else if (w[0] == "look") Look();
				else Console.WriteLine("commands: click NAME, drag NAME X Y, release, wait SECONDS, look");
			}
			catch (Exception x) when (x is IndexOutOfRangeException || x is FormatException || x is InvalidOperationException) { Console.WriteLine(x.Message); }
		}
	}

	// The camera that has the object in view, and where the object stands on its screen.
	static (Camera, Vector3) Find(string name)
	{
		var t = Object.FindObjectsOfType<Transform>().FirstOrDefault(o => o.name == name) ?? throw new InvalidOperationException("no " + name + " here");
		foreach (var c in Object.FindObjectsOfType<Camera>())
			if (Seen(c, t.position) is Vector3 p) return (c, p);
		throw new InvalidOperationException(name + " is out of view");
	}

	static Vector3? Seen(Camera c, Vector3 w)
	{
		var p = c.WorldToScreenPoint(w);
		return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height ? p : null;
	}

	static void Finger(Vector3 p, TouchPhase phase)
	{
		Host.Touch(new Touch { position = p, phase = phase });
		Host.Frame();
	}

	public static void Click(string name)
	{
		var (c, p) = Find(name);
		Finger(p, TouchPhase.Began);
		Finger(p, TouchPhase.Ended);
	}

	// A finger put on the object, moved in small steps to world x, y and held there.
	public static void Drag(string name, float x, float y)
	{
		var (c, p) = Find(name);
		var q = c.WorldToScreenPoint(new Vector3(x, y));
		Finger(p, TouchPhase.Began);
		int n = (int)Math.Ceiling(Vector3.Distance(c.ScreenToWorldPoint(p), new Vector3(x, y, c.transform.position.z + p.z)) / 0.2f);
		for (int i = 1; i <= n; i++) Finger(Vector3.Lerp(p, q, (float)i / n), TouchPhase.Moved);
	}

	public static void Release()
	{
		Host.Touch(Input.touches.Select(t => { t.phase = TouchPhase.Ended; return t; }).ToArray());
		Host.Frame();
	}

	// What a player sees: each shown object in a camera's view, with its place and text.
	public static void Look()
	{
		Console.WriteLine("-- " + Application.loadedLevelName + ", " + Time.time.ToString("0.#") + " s");
		foreach (var r in Object.FindObjectsOfType<SpriteRenderer>())
			if (r.enabled && r.color.a > 0 && Object.FindObjectsOfType<Camera>().Any(c => Seen(c, r.transform.position) != null))
				Console.WriteLine("  " + r.name + " " + r.transform.position + (r.GetComponent<TextMesh>() is TextMesh m ? " \"" + m.text + "\"" : ""));
	}
}
