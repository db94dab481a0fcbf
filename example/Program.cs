// The engine's part on the console: registers the game's scenes, loads the one named on the command
// line (or scene 0) and runs a frame for each line of standard input, holding the comma-separated
// inputs it names ("JoystickButton0", "Fire1", "SeventhAxis=-1"). "wait S" runs S seconds holding
// nothing; "show" prints the scene and each active object. Stops at the end of input or on quitting.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register();
Engine.Load(args.Length > 0 ? args[0] : "scene_Splash");
string line;
while (!Engine.Quitting && (line = Console.ReadLine()) != null)
{
	line = line.Trim();
	if (line.StartsWith("wait "))
	{
		for (int frames = (int)Math.Round(double.Parse(line.Substring(5), CultureInfo.InvariantCulture) * 60); frames > 0 && !Engine.Quitting; frames--)
			Engine.Frame();
	}
	else if (line == "show")
	{
		Console.WriteLine(Engine.Scene);
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && !o.name.StartsWith("~")))
		{
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			Console.WriteLine($"  {o.name} {o.transform.position}" + (sprite == null ? "" : $" {sprite.sprite?.name} alpha {sprite.color.a:0.00}"));
		}
	}
	else
		Engine.Frame(line.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
}
Console.WriteLine(Engine.Quitting ? "The game quit." : "End of input.");
