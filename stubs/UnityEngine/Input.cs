// A plain stand-in for the Unity engine, written from what src/ calls: input from the
// start, the screen, the application and time.
using System;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) => key != KeyCode.None && Engine.key == key;
		public static bool GetKeyDown(KeyCode key) => GetKey(key) && Engine.began;
		public static bool anyKeyDown => Engine.began;
		public static int touchCount => Engine.touch.HasValue ? 1 : 0;
		public static Touch GetTouch(int index) => new Touch { position = Engine.touch.Value };
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int loadedLevel { get; internal set; }

		// The scene is replaced at the end of the frame.
		public static void LoadLevel(int index)
		{
			Console.WriteLine("level " + index);
			Engine.pendingLevel = index;
		}

		public static void OpenURL(string url) => Console.WriteLine("url " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}
}
