// Stand-in for the Unity engine (UnityEngine): GUIText, GUITexture, TextMesh and the GUI calls the game makes. Not Unity's code.
namespace UnityEngine
{
	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
		public Vector2 pixelOffset;
		Material textMaterial;

		public Material material
		{
			get { return textMaterial != null ? textMaterial : (textMaterial = new Material()); }
			set { textMaterial = value; }
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// the inset rect placed at transform.position in screen fractions
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			Rect r = new Rect(pixelInset.x + p.x * Screen.width, pixelInset.y + p.y * Screen.height, pixelInset.width, pixelInset.height);
			return r.Contains(screenPosition);
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin;

		// applies the text the host typed since the last call: '\b' deletes the last character
		public static string TextField(Rect position, string text, int maxLength)
		{
			text = text ?? "";
			foreach (char ch in Input.typedText ?? "")
				text = ch == '\b' ? (text.Length > 0 ? text.Substring(0, text.Length - 1) : text) : text + ch;
			Input.typedText = "";
			return maxLength >= 0 && text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}
	}
}
