// The start: loads the splash level, then feeds the engine a player's typed commands.
using System;
using System.Globalization;
using UnityEngine;

// Sets the invariant culture so typed numbers parse with a dot, gives the engine Levels.f_build,
// queues level 0 and runs one step so the splash scene exists before the first command. Each typed
// line is then wait S, tap X Y or send NAME METHOD; a blank line is skipped, and anything else
// gets a usage reply.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Engine.f_build = Levels.f_build;
Application.LoadLevel (0);
Engine.f_step ();
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	float x, y;
	if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], out x))
		Engine.f_run (x);
	else if (words.Length == 3 && words [0] == "tap" && float.TryParse (words [1], out x) && float.TryParse (words [2], out y))
		Engine.f_tap (x, y);
	else if (words.Length == 3 && words [0] == "send" && GameObject.Find (words [1]) != null)
		GameObject.Find (words [1]).SendMessage (words [2]);
	else if (words.Length == 3 && words [0] == "send")
		Console.WriteLine ("no object is named " + words [1]);
	else if (words.Length > 0)
		Console.WriteLine ("can't take \"" + line + "\": wait S, tap X Y or send NAME METHOD");
}
