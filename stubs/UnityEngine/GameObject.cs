// Stand-in for the Unity engine: GameObject (components, active flags, tags, Find, CreatePrimitive).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PrimitiveType { Sphere, Plane = 4, Quad }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		readonly Transform ownTransform;
		bool selfActive = true;
		internal bool isPrefab;

		/// <summary>Part of a prefab made by PlayerLoop.CreatePrefab: an asset, not in the scene.</summary>
		internal bool InPrefab { get { return ownTransform.root.gameObject.isPrefab; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.Attach(this);
			this.components.Add(ownTransform);
			PlayerLoop.Join(this);
			foreach (Type t in components)
				AddComponent(t);
		}

		public Transform transform { get { return ownTransform; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!selfActive || destroyed) return false;
				Transform p = ownTransform.parent;
				return ReferenceEquals(p, null) ? !isPrefab : p.gameObject.activeInHierarchy;
			}
		}

		/// <summary>Activating wakes (Awake) the components that were never awake.</summary>
		public void SetActive(bool value)
		{
			selfActive = value;
			if (value)
				PlayerLoop.Awaken(this);
		}
		internal void SetActiveQuiet(bool value) { selfActive = value; }

		[Obsolete("gameObject.SetActiveRecursively() is obsolete. Use GameObject.SetActive(), which is now inherited by children.")]
		public void SetActiveRecursively(bool state)
		{
			SetRecursively(state);
			if (state)
				PlayerLoop.Awaken(this);
		}
		void SetRecursively(bool state)
		{
			selfActive = state;
			foreach (Transform child in ownTransform)
				child.gameObject.SetRecursively(state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>Adds the component (and those its [RequireComponent] names); Awake runs at once on an active object.</summary>
		public Component AddComponent(Type type)
		{
			Component c = AddComponentQuiet(type);
			if (activeInHierarchy)
				PlayerLoop.Awaken(this);
			return c;
		}
		internal Component AddComponentQuiet(Type type)
		{
			// Each attribute holds only one type here, so one type is added per attribute; Unity's
			// RequireComponent can name up to three types in one attribute.
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { req.m_Type0 })
					if (t != null && GetComponent(t) == null)
						AddComponentQuiet(t);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}
		public T[] GetComponents<T>() { return Collect<T>(false, false).ToArray(); }
		public T GetComponentInChildren<T>() { List<T> all = Collect<T>(true, false); return all.Count > 0 ? all[0] : default(T); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, includeInactive).ToArray(); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = ownTransform; !ReferenceEquals(t, null); t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null && t.gameObject.activeInHierarchy) return c;
			}
			return default(T);
		}

		/// <summary>This object's components, then (children) those of the descendants, depth first;
		/// inactive descendants are skipped unless asked for.</summary>
		internal List<T> Collect<T>(bool children, bool includeInactive)
		{
			List<T> found = new List<T>();
			CollectInto(found, children, includeInactive);
			return found;
		}
		void CollectInto<T>(List<T> found, bool children, bool includeInactive)
		{
			if (children && !includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					found.Add((T)(object)c);
			if (children)
				foreach (Transform child in ownTransform)
					child.gameObject.CollectInto(found, true, includeInactive);
		}

		// Legacy shortcuts (Unity 4).
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		/// <summary>An active object by name, or a path "a/b/c" from a root object ("/a/b" for a root only).</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split('/');
			foreach (GameObject go in PlayerLoop.LiveObjects())
			{
				if (!go.activeInHierarchy || go.name != path[path.Length - 1])
					continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = path.Length - 2; i >= 0 && match; i--)
				{
					t = t.parent;
					match = t != null && t.name == path[i];
				}
				if (match && (!name.StartsWith("/") || t.parent == null))
					return go;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// A tag that no object uses gives an empty array in this stub, unlike Unity, which throws
		/// for a tag not defined in its tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return PlayerLoop.LiveObjects().FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			// A Sphere falls to the last branch and so gets the cube mesh (with a SphereCollider
			// added below), unlike Unity, which builds a sphere mesh for it.
			Mesh mesh = type == PrimitiveType.Quad ? Mesh.Quad(1) : type == PrimitiveType.Plane ? Mesh.Plane(10) : Mesh.Cube();
			mesh.name = type.ToString();
			go.AddComponent<MeshFilter>().sharedMesh = mesh;
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard")) { name = "Default-Material" };
			if (type == PrimitiveType.Sphere)
				go.AddComponent<SphereCollider>();
			else if (type == PrimitiveType.Quad || type == PrimitiveType.Plane)
				go.AddComponent<MeshCollider>().sharedMesh = mesh;
			else
				go.AddComponent<BoxCollider>();
			return go;
		}
	}
}
