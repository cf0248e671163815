using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, with the statics that outlive a run set back, and
// gives the lines that each batch of commands printed.
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		FireButton.bulletCount = FireButton2.bulletCount = 60;
		GameController.score = 0;
		GameController.isPause = GameController.isPlayerDead = false;
		Engine.quit = false;
		Application.platform = RuntimePlatform.WindowsEditor;
		PlayerPrefs.SetString("Sound Status", "True");
		Commands.Start();
	}

	protected string[] Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (var command in commands) Commands.Run(command);
		return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	protected static string Ammo => Engine.drawn.First(d => d.StartsWith("label")).Split('"')[1];

	protected static int Count(string[] lines, string line) => lines.Count(l => l == line);
}
