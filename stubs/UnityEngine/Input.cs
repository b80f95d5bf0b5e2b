// Stand-in for Unity 4's input, application and immediate-mode GUI. Input is what the host gives through Engine;
// the GUI records what it draws for the host to read. Written from what the game's scripts call; not Unity's code.
namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches { get { return Engine.Touches; } }
		public static float GetAxisRaw(string axis) { return axis == "Horizontal" ? Engine.Axis : 0; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.Click; }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
	}

	public static class GUI
	{
		public class Item
		{
			public Rect rect;
			public string text;
			public Texture texture;
			public string style;
			public float alpha;
			public override string ToString() { return text ?? (texture == null ? "" : texture.name ?? "(unnamed texture)"); }
		}

		public static GUISkin skin;
		public static Color color = Color.white;

		static Item Add(Rect rect, string text, Texture texture, string style)
		{
			Item item = new Item { rect = rect, text = text, texture = texture, style = style, alpha = color.a };
			Engine.Drawn.Add(item);
			return item;
		}

		public static void Label(Rect position, string text) { Add(position, text, null, null); }
		public static void Label(Rect position, string text, string style) { Add(position, text, null, style); }
		public static void DrawTexture(Rect position, Texture image) { Add(position, null, image, null); }

		// True when the host's click this frame falls in the rect (GUI's y runs down from the top).
		public static bool Button(Rect position, string text, string style)
		{
			Add(position, text, null, style);
			Vector3 m = Input.mousePosition;
			return Engine.Click && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}
}
