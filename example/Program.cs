// Starts the game and plays it from commands on standard input, one a line; after each it prints
// the scene, what the last frame drew, the objects and sound sources, and what happened.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

const string usage = "commands: click X Y | frames N | collide A B | trigger A B | move A X Y Z | prefs";
Scenes.Start(args.FirstOrDefault(a => !a.StartsWith("--")) ?? "mainMenuScene", args.Contains("--camera-garage"));
Print();
Console.WriteLine(usage);
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	Console.WriteLine("> " + line);
	string scene = Engine.scene;
	try
	{
		switch (w[0])
		{
			case "click": Engine.Click(F(w[1]), F(w[2])); break;
			case "frames": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(); break;
			case "collide": Engine.Meet(w[1], w[2], false); break;
			case "trigger": Engine.Meet(w[1], w[2], true); break;
			case "move": GameObject.Find(w[1]).transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4])); break;
			case "prefs": Console.WriteLine(string.Join(", ", Engine.prefs.Select(p => p.Key + "=" + p.Value))); continue;
			default: Console.WriteLine(usage); continue;
		}
	}
	catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is NullReferenceException)
	{
		Console.WriteLine(usage + " (A and B: names of active objects)");
		continue;
	}
	// A scene that a command loaded gets its first frame, so that its screen shows.
	for (int i = 0; i < 3 && Engine.scene != scene; i++)
	{
		scene = Engine.scene;
		Engine.Frame();
	}
	Print();
}

static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

static void Print()
{
	Console.WriteLine("scene: " + (Engine.scene ?? "none"));
	foreach (string d in Engine.drawn) Console.WriteLine("  " + d);
	Console.WriteLine("objects: " + string.Join(", ", Engine.Active().Select(o =>
		o.name + (o.transform.position.magnitude > 0 ? " " + o.transform.position : "") + (o.collider?.isTrigger == true ? " (trigger)" : ""))));
	Console.WriteLine("sound: " + string.Join(", ", Engine.Components().OfType<AudioSource>().Select(a => a.clip.name + " " + a.volume.ToString("0.00"))));
	// A line repeated frame after frame is shown once with its count.
	for (int i = 0, n; i < Engine.happened.Count; i += n)
	{
		for (n = 1; i + n < Engine.happened.Count && Engine.happened[i + n] == Engine.happened[i]; n++) { }
		Console.WriteLine("  * " + Engine.happened[i] + (n > 1 ? $" (x{n})" : ""));
	}
	Engine.happened.Clear();
}
