// A plain stand-in for the Unity engine, written from what src/ calls: immediate-mode GUI,
// drawn nowhere; each call is recorded for the frame so that the start can list it.
namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;

		public static void Label(Rect position, string text, GUIStyle style) => Engine.drawn.Add("label \"" + text + "\" " + style.name + " " + position);

		public static void Box(Rect position, string text, GUIStyle style) => Engine.drawn.Add("box " + style.name + " " + position);

		public static void DrawTexture(Rect position, Texture image) => Engine.drawn.Add("texture " + image.name + " " + position);

		// True on the frame a touch begins inside it; the first button a touch meets takes it.
		// GUI rects count y from the top.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add("button " + style.name + " " + position);
			if (!Engine.began || Engine.touchUsed || !Engine.touch.HasValue) return false;
			var point = new Vector2(Engine.touch.Value.x, Screen.height - Engine.touch.Value.y);
			return Engine.touchUsed = position.Contains(point);
		}
	}

	// Drawn at its pixelInset, in screen pixels from the bottom-left.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
	}
}
