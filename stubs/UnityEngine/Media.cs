// A plain stand-in for the Unity engine, written from what src/ calls: what plays or draws
// prints one line instead, and PlayerPrefs keeps its values in a text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Console.WriteLine("sound " + clip.name);
	}

	public enum PlayMode { StopAll }

	public class AnimationState
	{
		public int layer;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();

		public void Play(string animation, PlayMode mode) => Console.WriteLine("anim " + gameObject.name + " Play " + animation);

		public void CrossFade(string animation, float fadeLength, PlayMode mode) => Console.WriteLine("anim " + gameObject.name + " CrossFade " + animation);
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Console.WriteLine("indicator " + style);
		public static void StartActivityIndicator() => Console.WriteLine("indicator start");
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("log " + message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	// Kept in memory, read from the working directory's file on first use, and written back
	// on Save and when the program ends.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save();
			return values = File.Exists(FileName)
				? File.ReadAllLines(FileName).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
				: new Dictionary<string, string>();
		}

		public static string GetString(string key) => Values().TryGetValue(key, out var value) ? value : "";

		public static void SetString(string key, string value) => Values()[key] = value;

		public static void Save() => File.WriteAllLines(FileName, Values().Select(p => p.Key + "\t" + p.Value));
	}
}
