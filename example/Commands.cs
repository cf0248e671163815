using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The typed commands: the platform, level loads, keys, touches, waits and what was drawn.
public static class Commands
{
	public static void Start()
	{
		Engine.buildScene = Scenes.Build;
		Engine.Load(0);
		Engine.Frame();
	}

	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0])
		{
			case "platform" when words.Length == 2 && (words[1] == "editor" || words[1] == "android"):
				Application.platform = words[1] == "editor" ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android;
				return;
			case "load" when words.Length == 2 && int.TryParse(words[1], out var level):
				Application.LoadLevel(level);
				Frames(1, KeyCode.None, null);
				return;
			case "key" when words.Length >= 2 && Enum.TryParse(words[1], true, out KeyCode key) && Enum.IsDefined(key) && Count(words, 2, out var frames):
				Frames(frames, key, null);
				return;
			case "touch" when words.Length >= 3 && Number(words[1], out var x) && Number(words[2], out var y) && Count(words, 3, out var held):
				Frames(held, KeyCode.None, new Vector2(x, Screen.height - y));
				return;
			case "wait" when words.Length == 2 && Number(words[1], out var seconds) && seconds >= 0f:
				Frames((int)Math.Round(seconds * 60f), KeyCode.None, null);
				return;
			case "show" when words.Length == 1:
				Show();
				return;
		}
		Console.WriteLine("can't read: " + line);
	}

	// Runs the frames with that input, which begins on the first; where a level was loaded
	// at the end of the last, its first frame runs too.
	static void Frames(int count, KeyCode key, Vector2? touch)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			Engine.key = key;
			Engine.touch = touch;
			Engine.began = i == 0 && (key != KeyCode.None || touch.HasValue);
			Engine.Frame();
		}
		Engine.key = KeyCode.None;
		Engine.touch = null;
		Engine.began = false;
		if (Engine.loaded && !Engine.quit) Engine.Frame();
	}

	// What the last frame drew, then the active GUITextures, in pixels from the top-left.
	static void Show()
	{
		foreach (var drawn in Engine.drawn) Console.WriteLine(drawn);
		foreach (var texture in Engine.components.OfType<GUITexture>().Where(t => t.enabled && t.gameObject.activeInHierarchy))
		{
			var r = texture.pixelInset;
			Console.WriteLine("guitexture " + texture.gameObject.name + " " + new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height));
		}
	}

	static bool Count(string[] words, int at, out int count)
	{
		count = 1;
		return words.Length == at || (words.Length == at + 1 && int.TryParse(words[at], out count) && count > 0);
	}

	static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
}
