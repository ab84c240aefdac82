// Stand-in for the Unity engine: renderers, meshes, materials, textures, fonts, text, particles, animation and the
// immediate-mode GUI. Nothing is drawn; PlayerLoop.ScreenLines reports what the cameras would show.
using System;

namespace UnityEngine
{
	public enum FilterMode { Bilinear = 1, Trilinear }
	public enum TextureFormat { RGBA32 = 4 }
	public enum TextAnchor { MiddleLeft = 3, MiddleCenter }

	public class Renderer : Component
	{
		bool isEnabled = true;
		Material[] materials = new Material[1];
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		/// <summary>
		/// Both properties read and write the same slot in this stub, unlike Unity, where reading
		/// material first gives the renderer its own copy of the shared material.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		public Material sharedMaterial { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class MeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
		/// <summary>
		/// mesh and sharedMesh are one value here, unlike Unity, whose mesh getter clones a shared
		/// mesh the first time it is read.
		/// </summary>
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get; set; }
		public Vector2[] uv { get; set; }
		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; set; }
		public int vertexCount { get { return verts.Length; } }

		public void RecalculateBounds()
		{
			Bounds b = new Bounds(verts.Length > 0 ? verts[0] : Vector3.zero, Vector3.zero);
			foreach (Vector3 v in verts)
				b.Encapsulate(v);
			bounds = b;
		}
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[verts.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				Vector3 f = Vector3.Cross(verts[triangles[i + 1]] - verts[triangles[i]], verts[triangles[i + 2]] - verts[triangles[i]]);
				for (int k = 0; k < 3; k++)
					n[triangles[i + k]] += f;
			}
			for (int i = 0; i < n.Length; i++)
				n[i] = n[i].normalized;
			normals = n;
		}

		internal Vector3[] RawVertices { get { return verts; } }
		internal Bounds WorldBounds(Transform t)
		{
			Bounds b = new Bounds(t.TransformPoint(verts.Length > 0 ? verts[0] : Vector3.zero), Vector3.zero);
			foreach (Vector3 v in verts)
				b.Encapsulate(t.TransformPoint(v));
			return b;
		}

		internal static Mesh Quad(float size)
		{
			float h = size / 2;
			Mesh m = new Mesh();
			m.vertices = new[] { new Vector3(-h, -h, 0), new Vector3(h, h, 0), new Vector3(h, -h, 0), new Vector3(-h, h, 0) };
			m.uv = new[] { new Vector2(0, 0), new Vector2(1, 1), new Vector2(1, 0), new Vector2(0, 1) };
			m.normals = new[] { Vector3.back, Vector3.back, Vector3.back, Vector3.back };
			m.triangles = new[] { 0, 1, 2, 1, 0, 3 };
			m.RecalculateBounds();
			return m;
		}
		internal static Mesh Plane(float size)
		{
			Mesh m = Quad(size);
			Quaternion flat = Quaternion.Euler(90, 0, 0);
			m.vertices = Array.ConvertAll(m.verts, v => flat * v);
			m.normals = new[] { Vector3.up, Vector3.up, Vector3.up, Vector3.up };
			m.RecalculateBounds();
			return m;
		}
		internal static Mesh Cube()
		{
			Mesh m = new Mesh();
			Vector3[] v = new Vector3[8];
			for (int i = 0; i < 8; i++)
				v[i] = new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f);
			m.vertices = v;
			m.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
			m.RecalculateBounds();
			m.RecalculateNormals();
			return m;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name, known or not, gives a new shader here, unlike Unity, which returns null when
		/// no shader of that name exists.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Material(Shader shader) { name = shader != null ? shader.name : ""; }
		public Texture mainTexture { get; set; }
	}

	public class Texture : Object
	{
		protected int texWidth, texHeight;
		public virtual int width { get { return texWidth; } set { texWidth = value; } }
		public virtual int height { get { return texHeight; } set { texHeight = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}

	/// <summary>Keeps its pixels (black until set); ReadPixels reads the blank screen.</summary>
	public class Texture2D : Texture
	{
		Color32[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			texWidth = width;
			texHeight = height;
			pixels = Blank(width * height);
		}
		static Color32[] Blank(int n)
		{
			Color32[] p = new Color32[n];
			for (int i = 0; i < n; i++)
				p[i] = new Color32(0, 0, 0, 255);
			return p;
		}

		public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }
		public void SetPixel(int x, int y, Color c) { pixels[Index(x, y)] = c; }
		int Index(int x, int y) { return Mathf.Clamp(y, 0, texHeight - 1) * texWidth + Mathf.Clamp(x, 0, texWidth - 1); }

		/// <summary>Reads the screen rect into the texture at (destX, destY): the stand-in's screen is blank (black).</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					if (destX + x < texWidth && destY + y < texHeight)
						pixels[(destY + y) * texWidth + destX + x] = new Color32(0, 0, 0, 255);
		}
		/// <summary>
		/// Does nothing here; in Unity, Apply uploads the changed pixels to the graphics card.
		/// </summary>
		public void Apply() { }
	}

	public class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
			material = new Material(Shader.Find("GUI/Text Shader")) { name = name, mainTexture = new Texture2D(256, 256) { name = name } };
		}
		public Material material { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public float characterSize { get; set; } = 1;
		public TextAnchor anchor { get; set; }
		public Font font { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
	}

	/// <summary>Legacy particles: nothing is simulated; Emit counts what would be emitted.</summary>
	public class ParticleEmitter : Component
	{
		public float minEnergy { get; set; } = 3;
		public float maxEnergy { get; set; } = 3;
	}

	/// <summary>Legacy animation: no clips run; Play records the playing clip until Stop.</summary>
	public class Animation : Behaviour
	{
		public string playing { get; private set; }
		public bool IsPlaying(string name) { return playing == name; }
		/// <summary>
		/// Always returns true and accepts any name here, unlike Unity, which returns false when
		/// the clip cannot be played.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
	}

	public sealed class AnimationEvent
	{
		public Object objectReferenceParameter;
	}

	public class GUIStyle
	{
	}

	/// <summary>Immediate-mode GUI: nothing is drawn or recorded; buttons are never pressed.</summary>
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;

		/// <summary>The labels of the last OnGUI pass; the printed screen lists them.</summary>
		internal static readonly System.Collections.Generic.List<string> Labels = new System.Collections.Generic.List<string>();

		public static void Label(Rect position, string text) { Labels.Add(Mathf.Format("  \"{0}\" at {1},{2}", text, (int)position.x, (int)position.y)); }
	}
}
