// Stand-in for the Unity engine: immediate-mode GUI and the assets it draws. Nothing is rendered:
// each pass records what it would show, and a click is the finger's release on a control.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperRight }

	public class GUIStyle
	{
		/// <summary>
		/// Only alignment is kept; Unity's GUIStyle also carries fonts, colours, backgrounds and
		/// padding.
		/// </summary>
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class GUIText : Component
	{
		public string text;
		public bool enabled = true;

		internal override string Shown()
		{
			return enabled ? "guitext " + text : null;
		}
	}

	public class GUITexture : Component
	{
		public Texture texture;

		internal override string Shown()
		{
			return "guitexture " + texture.name;
		}
	}

	public static class GUI
	{
		// What this frame's OnGUI calls showed, in order.
		internal static List<string> shown = new List<string>();
		internal static int fields;
		static int focus = -1;

		static void Show(Rect position, string what)
		{
			if (position.x < Screen.width && position.x + position.width > 0 && position.y < Screen.height && position.y + position.height > 0)
				shown.Add(what);
		}

		// The first control under the release takes the click.
		static bool Clicked(Rect position)
		{
			if (!Input.click || !position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				return false;
			Input.click = false;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Show(position, "texture " + image.name);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Show(position, "label " + text);
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (text != "")
				Show(position, "button " + text);
			return Clicked(position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Show(position, "button " + image.name);
			return Clicked(position);
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			if (Clicked(position))
				value = !value;
			Show(position, "toggle " + (value ? "on" : "off"));
			return value;
		}

		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			int id = fields++;
			if (Clicked(position))
				focus = id;
			if (focus == id && Input.typed != null)
				text += Input.typed;
			if (text.Length > maxLength)
				text = text.Substring(0, maxLength);
			Show(position, "field " + text);
			return text;
		}

		// Gives back the scroll position clamped to the content.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
		{
			scrollPosition = new Vector2(Mathf.Clamp(scrollPosition.x, 0, Mathf.Max(0, viewRect.width - position.width)), Mathf.Clamp(scrollPosition.y, 0, Mathf.Max(0, viewRect.height - position.height)));
			Show(position, "scroll " + scrollPosition.x + "," + scrollPosition.y);
			return scrollPosition;
		}

		/// <summary>
		/// Empty, unlike Unity, where it closes the group BeginScrollView opened; here nothing is
		/// clipped or shifted by the scroll position.
		/// </summary>
		public static void EndScrollView()
		{
		}
	}
}
