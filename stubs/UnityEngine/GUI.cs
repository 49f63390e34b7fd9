/*
 * Stand-in for the Unity engine's 2D interface: GUITexture and GUIText placed on the screen from
 * their object's position, and the immediate-mode GUI (labels, buttons, textures, the GUI matrix).
 * Nothing is rendered: what OnGUI draws is kept in Engine.drawn for the driver to show.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>The object's position times the screen size, plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour
	{
		public Vector2 pixelOffset;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset(0, 0, 0, 0);
	}

	/// <summary>One thing OnGUI drew this frame: a label's text or a texture, its rectangle in GUI
	/// coordinates (y down) and the angle the GUI matrix turned it by.</summary>
	public struct Drawn
	{
		public string text;
		public Texture texture;
		public Rect rect;
		public float angle;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static void Draw(Rect rect, string text, Texture texture)
		{
			Engine.drawn.Add(new Drawn { text = text, texture = texture, rect = rect, angle = Mathf.Atan2(matrix.m10, matrix.m00) * Mathf.Rad2Deg });
		}

		static bool MouseIn(Rect rect)
		{
			return rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static void Label(Rect rect, string text) { Draw(rect, text, null); }
		public static void Label(Rect rect, string text, GUIStyle style) { Draw(rect, text, null); }
		public static void DrawTexture(Rect rect, Texture image) { Draw(rect, null, image); }

		/// <summary>True when a press inside the rect is released there.</summary>
		public static bool Button(Rect rect, Texture image, GUIStyle style)
		{
			Draw(rect, null, image);
			return Input.GetMouseButtonUp(0) && MouseIn(rect);
		}

		/// <summary>True on every pass while the button is held inside the rect.</summary>
		public static bool RepeatButton(Rect rect, Texture image, GUIStyle style)
		{
			Draw(rect, null, image);
			return Input.GetMouseButton(0) && MouseIn(rect);
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			float a = angle * Mathf.Deg2Rad, c = (float)System.Math.Cos(a), s = (float)System.Math.Sin(a);
			Matrix4x4 r = Matrix4x4.identity;
			r.m00 = c; r.m01 = -s; r.m10 = s; r.m11 = c;
			r.m03 = pivot.x - c * pivot.x + s * pivot.y;
			r.m13 = pivot.y - s * pivot.x - c * pivot.y;
			GUI.matrix = r * GUI.matrix;
		}
	}
}
