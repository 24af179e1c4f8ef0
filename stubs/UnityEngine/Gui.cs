// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI. Nothing is rendered: every
// call is recorded for the frame so the host can print what is on screen.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GuiCall
	{
		public string Kind;
		public Rect Rect;
		public string Content;
		public string Style;
		public Color Color;
		public int Depth;

		public override string ToString()
		{
			return string.Format("{0} [{1:0},{2:0} {3:0}x{4:0}] {5}{6}", Kind, Rect.x, Rect.y, Rect.width, Rect.height,
				Content, Style == null ? "" : " style=" + Style);
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public float fixedWidth;
		public float fixedHeight;
		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle horizontalSlider = new GUIStyle("horizontalslider");
		public GUIStyle horizontalSliderThumb = new GUIStyle("horizontalsliderthumb");
		public GUIStyle horizontalScrollbar = new GUIStyle("horizontalscrollbar");
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static GUISkin currentSkin = defaultSkin;
		static Color currentColor = Color.white;
		static Vector2? click;
		internal static List<GuiCall> calls = new List<GuiCall>();

		public static int depth;
		public static GUISkin skin { get { return currentSkin; } set { currentSkin = value ?? defaultSkin; } }
		public static Color color { get { return currentColor; } set { currentColor = value; Record("Color", new Rect(), value.ToString(), null); } }

		internal static void BeginFrame(Vector2? frameClick) { click = frameClick; calls = new List<GuiCall>(); }
		internal static void BeginScript() { currentSkin = defaultSkin; currentColor = Color.white; depth = 0; }

		static void Record(string kind, Rect position, string content, GUIStyle style)
		{
			calls.Add(new GuiCall { Kind = kind, Rect = position, Content = content, Style = style == null ? null : style.name, Color = currentColor, Depth = depth });
		}

		static string Name(Texture t) { return t == null ? "(no texture)" : t.name; }

		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, Name(image), null); }
		/// <summary>
		/// The scaleMode argument is ignored here and only a texture entry is recorded, whereas
		/// Unity uses it to fit the image into the rect.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Record("Texture", position, Name(image), null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, "\"" + text + "\"", style); }

		public static bool Button(Rect position, string text, GUIStyle style) { return Pressed("Button", position, "\"" + text + "\"", style); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressed("Button", position, Name(image), style); }

		// The frame's click goes to the first button whose rect holds it.
		static bool Pressed(string kind, Rect position, string content, GUIStyle style)
		{
			Record(kind, position, content, style);
			if (!click.HasValue || !position.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		/// <summary>
		/// The value comes back unchanged because no dragging is modelled, unlike Unity, where the
		/// scrollbar returns the value the user has dragged to.
		/// </summary>
		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
		{
			Record("Scrollbar", position, string.Format("{0:0.##} of {1:0.##}..{2:0.##}", size, leftValue, rightValue), skin.horizontalScrollbar);
			return value;
		}
	}
}
