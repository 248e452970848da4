// Stand-in for the Unity engine (UnityEngine): renderers (nothing is drawn), materials, shaders, textures, text assets. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		static HashSet<object> visible = new HashSet<object>(ReferenceEqualityComparer.Instance);

		public bool enabled = true;
		public Material sharedMaterial;
		[NonSerialized] bool instanced;

		// this renderer's own copy of its shared material, made on first use
		public Material material
		{
			get
			{
				if (!instanced) {
					sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
					instanced = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; instanced = false; }
		}

		// OnBecameVisible / OnBecameInvisible when the main camera starts / stops seeing the renderer's position
		internal static void UpdateVisibility()
		{
			Camera cam = Camera.main;
			HashSet<object> now = new HashSet<object>(ReferenceEqualityComparer.Instance);
			foreach (Renderer r in World.ActiveComponents<Renderer>())
				if (r.enabled && cam != null && cam.Sees(r.transform.position)) {
					now.Add(r);
					if (!visible.Contains(r))
						World.SendMessageTo(r.gameObject, "OnBecameVisible");
				}
			foreach (Renderer r in visible)
				if (!now.Contains(r) && r != null && r.gameObject.active)
					World.SendMessageTo(r.gameObject, "OnBecameInvisible");
			visible = now;
		}

		internal static void Reset() { visible.Clear(); }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public Shader shader;
		public Texture mainTexture;

		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			mainTexture = source.mainTexture;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

		public Color GetColor(string propertyName)
		{
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : Color.white;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		Shader() { }

		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s))
				shaders[name] = s = new Shader { name = name };
			return s;
		}

		internal static void Reset() { shaders.Clear(); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
		string content;

		public TextAsset(string text) { content = text; }

		public string text { get { return content; } }
	}
}
