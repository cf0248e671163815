// The start: does the engine's part for the game's scripts. It builds the scenes, loads
// scene 0, runs frames on the stand-in and takes one command a line from standard input.
using System;
using UnityEngine;

Commands.Start();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
	Commands.Run(line);
