// Stand-in for the Unity 3.x engine (UnityEngine): immediate-mode GUI. Nothing is drawn: each call
// is recorded for the frame (Host.LastFrame), and a button returns true once the host has pressed it.
using System.Globalization;

namespace UnityEngine
{
	public class Font : Object { public Font(string name) { this.name = name; } }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class RectOffset { public int left, right, top, bottom; }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public string name = "";
		public Font font;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle button = new GUIStyle("button"), label = new GUIStyle("label"), box = new GUIStyle("box");
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public class GUILayoutOption { }

	// One recorded GUI call.
	public class GUIItem
	{
		public string kind, text, image, style, background;
		public Rect? rect;
		public bool enabled;
		public Color color;

		// A button's label: its text (or the text's first line), else its image's name, else its style's name.
		public bool Answers(string label)
		{
			if (text != "") return text.Trim() == label || text.Split('\n')[0] == label;
			return image != null ? image == label : style == label;
		}

		public override string ToString()
		{
			string s = kind + " \"" + text.Replace("\n", " | ") + "\"";
			if (image != null) s += " image=" + image;
			if (!string.IsNullOrEmpty(style)) s += " style=" + style;
			if (background != null) s += " background=" + background;
			if (rect != null)
				s += string.Format(CultureInfo.InvariantCulture, " at {0:0},{1:0} {2:0}x{3:0}", rect.Value.x, rect.Value.y, rect.Value.width, rect.Value.height);
			if (!enabled) s += " (disabled)";
			if (color.r != 1 || color.g != 1 || color.b != 1 || color.a != 1)
				s += string.Format(CultureInfo.InvariantCulture, " color={0:0.##},{1:0.##},{2:0.##},{3:0.##}", color.r, color.g, color.b, color.a);
			return s;
		}
	}

	public static class GUI
	{
		internal static readonly GUISkin defaultSkin = new GUISkin();
		public static Color color;
		public static bool enabled;
		public static GUISkin skin;
		/// <summary>
		/// Stored and reset to 0, but nothing here orders scripts by it, unlike Unity, where
		/// scripts with lower depth draw on top.
		/// </summary>
		public static int depth;

		internal static void Reset() { color = Color.white; enabled = true; skin = defaultSkin; depth = 0; }

		internal static bool Record(string kind, Rect? rect, string text, Texture image, GUIStyle style)
		{
			GUIItem item = new GUIItem();
			item.kind = kind;
			item.rect = rect;
			item.text = text ?? "";
			item.image = image == null ? null : image.name;
			item.style = style == null ? null : style.name;
			item.background = style == null || style.normal.background == null ? null : style.normal.background.name;
			item.enabled = enabled;
			item.color = color;
			return Host.Record(item);
		}

		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Record("Button", position, text, null, style); }
		public static void Label(Rect position, string text) { Label(position, text, skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, null, style); }
		public static void Label(Rect position, Texture image) { Record("Label", position, "", image, skin.label); }
		public static void Box(Rect position, string text) { Box(position, text, skin.box); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, null, style); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, "", image, null); }
		/// <summary>
		/// The scale mode is ignored, whereas Unity fits the image by it.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
	}

	// Layout calls only place controls; the controls are recorded without a rect.
	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options) { return Button(text, GUI.skin.button, options); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Record("Button", null, text, null, style); }
		public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) { return GUI.Record("Button", null, "", image, style); }
		public static void Label(string text, params GUILayoutOption[] options) { Label(text, GUI.skin.label, options); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Record("Label", null, text, null, style); }
		public static void BeginArea(Rect screenRect) { GUI.Record("Area", screenRect, "", null, null); }
		/// <summary>
		/// EndArea, the horizontal groups, FlexibleSpace and Space do nothing here, whereas Unity
		/// uses them to arrange the layout.
		/// </summary>
		public static void EndArea() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		/// <summary>
		/// Width and Height drop their value, unlike Unity, whose options carry it to the layout.
		/// </summary>
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}
}
