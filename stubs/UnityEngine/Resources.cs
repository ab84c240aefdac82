// Stand-in for the Unity engine: Resources. The assets of a Resources folder are the host's prefabs
// (PlayerLoop.CreatePrefab) named after their resource path.
using System;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>The prefab named path (or its last part); null when there is none, as Unity.</summary>
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string last = path.Substring(path.LastIndexOf('/') + 1);
			GameObject found = PlayerLoop.Prefabs.Find(p => !p.destroyed && p.name == path)
				?? PlayerLoop.Prefabs.Find(p => !p.destroyed && p.name == last);
			return found != null && systemTypeInstance.IsInstanceOfType(found) ? found : null;
		}
	}
}
