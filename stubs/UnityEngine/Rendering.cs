// Stand-in for the Unity engine: renderers, meshes, materials, textures, fonts, text, particles, animation and the
// immediate-mode GUI. Nothing is drawn; PlayerLoop.ScreenLines reports what the cameras would show.
using System;

namespace UnityEngine
{
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, BGRA32 = 14 }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Renderer : Component
	{
		bool isEnabled = true;
		Material[] materials = new Material[1];
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		public Material sharedMaterial { get { return materials[0]; } set { materials[0] = value; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public bool isVisible { get { return isEnabled && gameObject.activeInHierarchy; } }
		public bool castShadows { get; set; }
		public bool receiveShadows { get; set; }
		public int sortingOrder { get; set; }

		/// <summary>World bounds of the mesh (MeshFilter) vertices; else a point at the position.</summary>
		public Bounds bounds
		{
			get
			{
				MeshFilter filter = GetComponent<MeshFilter>();
				Mesh mesh = filter != null ? filter.sharedMesh : null;
				return mesh != null ? mesh.WorldBounds(transform) : new Bounds(transform.position, Vector3.zero);
			}
		}
	}

	public class MeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get; set; }
		public Vector2[] uv { get; set; }
		public Vector2[] uv2 { get; set; }
		public Color[] colors { get; set; }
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
		public void Clear() { verts = new Vector3[0]; triangles = new int[0]; normals = null; uv = null; colors = null; }
		public void SetTriangles(int[] triangles, int submesh) { this.triangles = triangles; }
		public void MarkDynamic() { }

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
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
			renderQueue = source.renderQueue;
		}
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public int renderQueue { get; set; }
		public void SetTexture(string propertyName, Texture texture) { if (propertyName == "_MainTex") mainTexture = texture; }
		public Texture GetTexture(string propertyName) { return propertyName == "_MainTex" ? mainTexture : null; }
		public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
		public Color GetColor(string propertyName) { return color; }
		public void SetFloat(string propertyName, float value) { }
	}

	public class Texture : Object
	{
		protected int texWidth, texHeight;
		public virtual int width { get { return texWidth; } set { texWidth = value; } }
		public virtual int height { get { return texHeight; } set { texHeight = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; }
	}

	/// <summary>Keeps its pixels (black until set); ReadPixels reads the blank screen.</summary>
	public class Texture2D : Texture
	{
		Color32[] pixels;
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			texWidth = width;
			texHeight = height;
			this.format = format;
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
		public Color[] GetPixels() { return Array.ConvertAll(pixels, c => (Color)c); }
		public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color c) { pixels[Index(x, y)] = c; }
		public void SetPixels(Color[] colors) { for (int i = 0; i < pixels.Length && i < colors.Length; i++) pixels[i] = colors[i]; }
		public void SetPixels32(Color32[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
		int Index(int x, int y) { return Mathf.Clamp(y, 0, texHeight - 1) * texWidth + Mathf.Clamp(x, 0, texWidth - 1); }

		/// <summary>Reads the screen rect into the texture at (destX, destY): the stand-in's screen is blank (black).</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					if (destX + x < texWidth && destY + y < texHeight)
						pixels[(destY + y) * texWidth + destX + x] = new Color32(0, 0, 0, 255);
		}
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { ReadPixels(source, destX, destY); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public bool Resize(int width, int height)
		{
			texWidth = width;
			texHeight = height;
			pixels = Blank(width * height);
			return true;
		}
	}

	public class Font : Object
	{
		public Font() : this("Font") { }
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
		public float lineSpacing { get; set; } = 1;
		public float offsetZ { get; set; }
		public float tabSize { get; set; } = 4;
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
		public Font font { get; set; }
		public Color color { get; set; } = Color.white;
		public bool richText { get; set; } = true;
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public Font font { get; set; }
		public int fontSize { get; set; }
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
		public Vector2 pixelOffset { get; set; }
		public Material material { get; set; }
	}

	/// <summary>Legacy particles: nothing is simulated; Emit counts what would be emitted.</summary>
	public class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;
		public bool emit { get; set; } = true;
		public float minEnergy { get; set; } = 3;
		public float maxEnergy { get; set; } = 3;
		public float minSize { get; set; } = 0.1f;
		public float maxSize { get; set; } = 0.1f;
		public float minEmission { get; set; } = 50;
		public float maxEmission { get; set; } = 50;
		public Vector3 worldVelocity { get; set; }
		public Vector3 localVelocity { get; set; }
		public int particleCount { get; private set; }
		public void Emit() { particleCount += Mathf.RoundToInt((minEmission + maxEmission) / 2); }
		public void Emit(int count) { particleCount += count; }
		public void ClearParticles() { particleCount = 0; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool isPaused { get; private set; }
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float duration { get; set; } = 5;
		public float emissionRate { get; set; } = 10;
		public int particleCount { get; private set; }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { isPlaying = true; isPaused = false; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { isPlaying = false; isPaused = false; }
		public void Pause() { isPaused = true; isPlaying = false; }
		public void Clear() { particleCount = 0; }
		public void Emit(int count) { particleCount += count; }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

	/// <summary>Legacy animation: no clips run; Play records the playing clip until Stop.</summary>
	public class Animation : Behaviour
	{
		public string playing { get; private set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		public bool Play() { playing = playing ?? "default"; return true; }
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) { playing = animation; }
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
	}

	public sealed class AnimationEvent
	{
		public string stringParameter = "";
		public float floatParameter;
		public int intParameter;
		public Object objectReferenceParameter;
		public string functionName = "";
		public float time;
	}

	public class GUIStyle
	{
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; font = other.font; wordWrap = other.wordWrap; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public Font font { get; set; }
		public bool wordWrap { get; set; }
	}

	/// <summary>Immediate-mode GUI: nothing is drawn or recorded; buttons are never pressed.</summary>
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static int depth { get; set; }
		public static bool enabled { get; set; } = true;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		/// <summary>The labels of the last OnGUI pass; the printed screen lists them.</summary>
		internal static readonly System.Collections.Generic.List<string> Labels = new System.Collections.Generic.List<string>();

		public static void Label(Rect position, string text) { Labels.Add(Mathf.Format("  \"{0}\" at {1},{2}", text, (int)position.x, (int)position.y)); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void Label(Rect position, Texture image) { }
		public static void Box(Rect position, string text) { }
		public static void Box(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, Texture image) { }
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
		public static bool Button(Rect position, Texture image) { return false; }
		public static void DrawTexture(Rect position, Texture image) { }
		public static string TextField(Rect position, string text) { return text; }
	}
}
