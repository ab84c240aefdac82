// Stand-in for the Unity engine: the player loop, a stand-in API of its own that the host and the tests drive.
// It keeps the scene (the live GameObjects), sends the messages Unity sends (found by reflection), runs a fixed
// frame time, feeds the mouse, moves rigidbodies, raises trigger/collision messages and reports what the cameras show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>The time of one frame, which is also the fixed (physics) step.</summary>
		public const float FrameTime = 1f / 30;

		/// <summary>Exceptions thrown by the scripts' messages: Unity logs them and goes on; so does the loop, and keeps them here.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> Prefabs = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<Routine> routines = new List<Routine>();
		static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Vector3 mouse;
		static bool mouseHeld;
		static double clock, unscaledClock;

		// ---- the host's part ----

		/// <summary>The mouse position (screen pixels, origin bottom-left) and button 0 for the next frames.</summary>
		public static void SetMouse(float x, float y, bool held)
		{
			mouse = new Vector3(x, y, 0);
			mouseHeld = held;
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++)
				Frame();
		}

		/// <summary>One frame: input, time, Start, FixedUpdate + physics, Update, coroutines, LateUpdate, OnGUI,
		/// then the objects destroyed during the frame go.</summary>
		public static void Frame()
		{
			Input.down = mouseHeld && !Input.held;
			Input.up = !mouseHeld && Input.held;
			Input.held = mouseHeld;
			Input.mousePosition = mouse;

			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.unscaledDeltaTime = FrameTime;
			clock += Time.deltaTime;
			unscaledClock += FrameTime;
			Time.time = (float)clock;
			Time.unscaledTime = (float)unscaledClock;

			foreach (MonoBehaviour b in Running(false))
				if (!b.started && Runs(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			if (Time.deltaTime > 0)
			{
				Broadcast("FixedUpdate");
				foreach (GameObject go in LiveObjects())
					foreach (Rigidbody body in go.GetComponents<Rigidbody>())
						if (go.activeInHierarchy)
							body.Step(Time.deltaTime);
				CheckContacts();
			}
			Broadcast("Update");
			RunRoutines();
			Broadcast("LateUpdate");
			GUI.Labels.Clear();
			Broadcast("OnGUI");
			EndOfFrame();
		}

		/// <summary>OnApplicationPause(paused) on every component of every live object.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (GameObject go in LiveObjects())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed)
						Call(c, "OnApplicationPause", paused);
		}

		/// <summary>Leaves the game as Unity does: OnApplicationQuit, then every object is destroyed (OnDestroy).</summary>
		public static void Quit()
		{
			foreach (GameObject go in LiveObjects())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed)
						Call(c, "OnApplicationQuit");
			foreach (GameObject go in LiveObjects())
				if (!go.destroyed && ReferenceEquals(go.transform.parent, null))
					DestroyNow(go, true);
		}

		/// <summary>Drops every object at once (no OnDestroy); time, frame count, input, errors and the random seed start over.</summary>
		public static void Reset()
		{
			foreach (GameObject go in scene)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			scene.Clear();
			Prefabs.Clear();
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			Errors.Clear();
			clock = unscaledClock = 0;
			Time.time = Time.unscaledTime = Time.deltaTime = Time.unscaledDeltaTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Time.fixedDeltaTime = FrameTime;
			mouse = Vector3.zero;
			mouseHeld = Input.held = Input.down = Input.up = false;
			Input.mousePosition = Vector3.zero;
			GUI.color = Color.white;
			Random.InitState(12345);
		}

		/// <summary>A prefab (an asset, not in the scene: no messages, not found by Find); Instantiate puts copies in the
		/// scene. Resources.Load(name) finds it.</summary>
		public static GameObject CreatePrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isPrefab = true;
			Prefabs.Add(go);
			return go;
		}

		/// <summary>What each enabled camera shows, cameras by depth: "camera &lt;name&gt;", then the rendered objects of its
		/// culling mask top to bottom, left to right. Orthographic: `  &lt;label&gt; at x,y size w x h` (pixels, origin
		/// top-left; label: "text" of a TextMesh, the texture name, or the object name). Perspective: `  &lt;name&gt; at (x, y, z)`.</summary>
		public static List<string> ScreenLines()
		{
			List<string> lines = new List<string>();
			foreach (Camera cam in Camera.allCameras.OrderBy(c => c.depth))
			{
				lines.Add("camera " + cam.name);
				List<Tuple<int, int, string>> shown = new List<Tuple<int, int, string>>();
				foreach (GameObject go in LiveObjects())
				{
					if (!go.activeInHierarchy || (cam.cullingMask & (1 << go.layer)) == 0)
						continue;
					Renderer r = go.GetComponent<Renderer>();
					TextMesh text = go.GetComponent<TextMesh>();
					MeshFilter filter = go.GetComponent<MeshFilter>();
					Mesh mesh = filter != null ? filter.sharedMesh : null;
					if ((r != null && !r.enabled) || (text == null && (r == null || mesh == null || mesh.vertexCount == 0)))
						continue;
					Vector3[] points = text != null ? new[] { go.transform.position } : Array.ConvertAll(mesh.RawVertices, v => go.transform.TransformPoint(v));
					Vector3 min = cam.WorldToScreenPoint(points[0]), max = min;
					foreach (Vector3 p in points)
					{
						Vector3 s = cam.WorldToScreenPoint(p);
						min = Vector3.Min(min, s);
						max = Vector3.Max(max, s);
					}
					if (cam.orthographic)
					{
						Rect view = cam.pixelRect;
						if (max.x < view.xMin || min.x > view.xMax || max.y < view.yMin || min.y > view.yMax || max.z < cam.nearClipPlane || min.z > cam.farClipPlane)
							continue;
						Texture tex = r != null && r.sharedMaterial != null ? r.sharedMaterial.mainTexture : null;
						string label = text != null ? "\"" + text.text + "\"" : tex != null && !string.IsNullOrEmpty(tex.name) ? tex.name : go.name;
						int x = Mathf.RoundToInt(min.x), y = Mathf.RoundToInt(Screen.height - max.y);
						shown.Add(Tuple.Create(y, x, Mathf.Format("  {0} at {1},{2} size {3} x {4}", label, x, y,
							Mathf.RoundToInt(max.x - min.x), Mathf.RoundToInt(max.y - min.y))));
					}
					else
					{
						Vector3 s = cam.WorldToScreenPoint(go.transform.position), p = go.transform.position;
						shown.Add(Tuple.Create(Mathf.RoundToInt(Screen.height - s.y), Mathf.RoundToInt(s.x),
							Mathf.Format("  {0} at ({1:F1}, {2:F1}, {3:F1})", go.name, p.x, p.y, p.z)));
					}
				}
				lines.AddRange(shown.OrderBy(t => t.Item1).ThenBy(t => t.Item2).Select(t => t.Item3));
			}
			if (GUI.Labels.Count > 0)
				lines.Add("gui labels");
			lines.AddRange(GUI.Labels);
			return lines;
		}

		// ---- the scene ----

		internal static void Join(GameObject go) { scene.Add(go); }

		/// <summary>The scene's objects that are not destroyed (prefabs are not in the scene).</summary>
		internal static List<GameObject> LiveObjects() { return scene.FindAll(go => !go.destroyed && !go.InPrefab); }

		internal static IEnumerable<Collider> ActiveColliders()
		{
			foreach (GameObject go in LiveObjects())
				if (go.activeInHierarchy)
					foreach (Collider c in go.GetComponents<Collider>())
						if (c.enabled)
							yield return c;
		}

		/// <summary>Awake, once, on every component of the active part of the hierarchy under go.</summary>
		internal static void Awaken(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (!c.awoken && !c.destroyed)
				{
					c.awoken = true;
					if (c is MonoBehaviour)
						Call(c, "Awake");
				}
			foreach (Transform child in go.transform)
				Awaken(child.gameObject);
		}

		internal static void DestroyLater(Object obj, float time) { doomed.Add(new KeyValuePair<Object, float>(obj, time)); }

		internal static void DestroyNow(Object obj, bool callOnDestroy)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				foreach (Transform child in go.transform)
					DestroyNow(child.gameObject, callOnDestroy);
				foreach (Component c in go.components.ToArray())
					DestroyNow(c, callOnDestroy);
				go.transform.DetachAll();
				scene.Remove(go);
			}
			else if (comp is Transform)
				return;
			else if (comp != null)
			{
				if (callOnDestroy && comp.awoken && comp is MonoBehaviour)
					Call(comp, "OnDestroy");
				comp.gameObject.components.Remove(comp);
				routines.RemoveAll(r => ReferenceEquals(r.owner, comp));
			}
			obj.destroyed = true;
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> due in doomed.ToArray())
				if (due.Value <= Time.time)
				{
					doomed.Remove(due);
					DestroyNow(due.Key, true);
				}
		}

		// ---- messages ----

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>The scripts of the live objects, in scene order (started ones only unless asked).</summary>
		static List<MonoBehaviour> Running(bool startedOnly)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in LiveObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && (!startedOnly || c.started))
							found.Add((MonoBehaviour)c);
			return found;
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Running(true))
				if (Runs(b))
					Call(b, message);
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && (m.GetParameters().Length == args || (found == null && m.GetParameters().Length == 0)))
						found = m;
			methods[key] = found;
			return found;
		}

		/// <summary>Calls the message if the component's script has it (with the argument, or without when it takes none).</summary>
		static object Call(Component c, string name, params object[] args)
		{
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
				return null;
			}
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Debug.LogException(e);
		}

		static void CallAll(GameObject go, string name, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Call(c, name, arg);
		}

		// ---- physics: overlaps of world bounds ----

		static void CheckContacts()
		{
			List<Collider> all = ActiveColliders().ToList();
			Bounds[] bounds = all.Select(c => c.bounds).ToArray();
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !bounds[i].Intersects(bounds[j]))
						continue;
					if (a.GetInstanceID() > b.GetInstanceID()) { Collider t = a; a = b; b = t; }
					long key = ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID();
					now[key] = new[] { a, b };
					if (!touching.ContainsKey(key))
						Contact(a, b, "Enter");
				}
			foreach (KeyValuePair<long, Collider[]> gone in touching)
				if (!now.ContainsKey(gone.Key) && !gone.Value[0].destroyed && !gone.Value[1].destroyed)
					Contact(gone.Value[0], gone.Value[1], "Exit");
			touching = now;
		}

		static void Contact(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				CallAll(a.gameObject, "OnTrigger" + phase, b);
				CallAll(b.gameObject, "OnTrigger" + phase, a);
				return;
			}
			Vector3 va = a.attachedRigidbody != null ? a.attachedRigidbody.velocity : Vector3.zero;
			Vector3 vb = b.attachedRigidbody != null ? b.attachedRigidbody.velocity : Vector3.zero;
			CallAll(a.gameObject, "OnCollision" + phase, new Collision { collider = b, relativeVelocity = vb - va });
			CallAll(b.gameObject, "OnCollision" + phase, new Collision { collider = a, relativeVelocity = va - vb });
		}

		// ---- Coroutines ----

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator root;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public Coroutine waitFor;
			public readonly Coroutine handle = new Coroutine();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, root = routine };
			if (routine != null)
				r.stack.Push(routine);
			Step(r);
			if (!r.handle.done)
				routines.Add(r);
			return r.handle;
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine handle)
		{
			foreach (Routine r in routines.ToArray())
				if (ReferenceEquals(r.owner, owner) && ((routine == null && handle == null) || r.root == routine || r.handle == handle))
				{
					r.handle.done = true;
					routines.Remove(r);
				}
		}

		/// <summary>Runs the coroutine to its next yield: null and anything else wait a frame; a nested
		/// IEnumerator runs inside; a Coroutine is waited for.</summary>
		static void Step(Routine r)
		{
			while (true)
			{
				if (r.stack.Count == 0)
				{
					r.handle.done = true;
					return;
				}
				IEnumerator top = r.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					r.handle.done = true;
					return;
				}
				if (!more)
				{
					r.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					r.stack.Push((IEnumerator)y);
					continue;
				}
				else if (y is Coroutine)
				{
					if (((Coroutine)y).done)
						continue;
					r.waitFor = (Coroutine)y;
				}
				return;
			}
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.handle.done || r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
				{
					r.handle.done = true;
					routines.Remove(r);
					continue;
				}
				if (r.waitFor != null && !r.waitFor.done)
					continue;
				r.waitFor = null;
				Step(r);
				if (r.handle.done)
					routines.Remove(r);
			}
		}
	}
}
