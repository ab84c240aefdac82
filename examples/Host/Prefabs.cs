// The host's prefab placeholders: blank objects named after their PrefabManager field, carrying the components
// that the game's scripts look up on them.
using UnityEngine;

namespace Host
{
	static class Prefabs
	{
		public static void Build(PrefabManager prefabs)
		{
		}
	}
}
