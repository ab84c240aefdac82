// The host's prefab placeholders: blank objects named after their PrefabManager field, carrying the components
// that the game's scripts look up on them.
using UnityEngine;

namespace Host
{
	static class Prefabs
	{
		public static void Build(PrefabManager prefabs)
		{
			// The goal: 4 wide (the chips pack is hung up to 1.8 right of its centre), 1.2 high; the net behind its
			// line is the "Goal" trigger, the posts and the bar send the ball back ("GoalBar").
			GameObject goal = prefabs.GoalPrefab;
			Box(goal, new Vector3(0, 0.6f, 0.5f), new Vector3(4.2f, 1.3f, 1));
			Part(goal, "GoalNet", "Goal", true, new Vector3(0, 0.6f, 0.5f), new Vector3(4, 1.2f, 1));
			Part(goal, "LeftPost", "GoalBar", false, new Vector3(-2.05f, 0.6f, 0), new Vector3(0.1f, 1.3f, 0.1f));
			Part(goal, "RightPost", "GoalBar", false, new Vector3(2.05f, 0.6f, 0), new Vector3(0.1f, 1.3f, 0.1f));
			Part(goal, "Crossbar", "GoalBar", false, new Vector3(0, 1.25f, 0), new Vector3(4.2f, 0.1f, 0.1f));

			// The keeper catches what touches it.
			GameObject keeper = prefabs.GoalkeeperPrefab;
			Box(keeper, new Vector3(0, 0.5f, 0), new Vector3(0.6f, 1, 0.3f));
			keeper.tag = "GoalKeeper";
			BoxCollider keeperBody = keeper.AddComponent<BoxCollider>();
			keeperBody.center = new Vector3(0, 0.5f, 0);
			keeperBody.size = new Vector3(0.6f, 1, 0.8f);
			keeperBody.isTrigger = true;
			keeper.AddComponent<Animation>();

			// One, two or three defenders by level.
			Defenders(prefabs.EasyDefenderPrefab, 1);
			Defenders(prefabs.ChallengingDefenderPrefab, 2);
			Defenders(prefabs.ExtremeDefenderPrefab, 3);

			GameObject player = prefabs.PlayerPrefab;
			player.tag = "Player";
			Box(player, new Vector3(0, 0.9f, 0), new Vector3(0.5f, 1.8f, 0.3f));
			player.AddComponent<Animation>();
			Child(player, "ArrowBody");

			GameObject ball = prefabs.BallPrefab;
			Box(ball, Vector3.zero, Vector3.one * 0.22f);
			ball.AddComponent<SphereCollider>().radius = 0.11f;
			BallScript script = ball.AddComponent<BallScript>();
			script.ShootSound = new AudioClip("ShootSound");
			script.BounceSound = new AudioClip("BounceSound");
			script.HitGoalBarSound = new AudioClip("HitGoalBarSound");
			script.trailsMaterial = new Material(Shader.Find("Particles/Additive")) { name = "trailsMaterial" };

			GameObject chips = prefabs.ChipsPrefab;
			Box(chips, Vector3.zero, new Vector3(0.3f, 0.4f, 0.1f));
			chips.tag = "ChipsPack";
			BoxCollider chipsBody = chips.AddComponent<BoxCollider>();
			chipsBody.size = new Vector3(0.3f, 0.4f, 0.3f);
			chipsBody.isTrigger = true;

			prefabs.FlamePrefab.AddComponent<ParticleRenderer>();
			prefabs.BallFramePrefab.AddComponent<ParticleRenderer>();
			prefabs.SparksPrefab.AddComponent<ParticleRenderer>();

			// The score screen's flames (Resources "Particle Systems/flame_left" and "flame_right"), found by tag.
			foreach (string side in new string[] { "Left", "Right" })
			{
				GameObject flame = PlayerLoop.CreatePrefab("flame_" + side.ToLower());
				flame.tag = side;
				flame.AddComponent<ParticleRenderer>();
			}
		}

		static void Defenders(GameObject prefab, int count)
		{
			for (int i = 0; i < count; i++)
			{
				GameObject defender = Child(prefab, "Defender");
				defender.transform.localPosition = new Vector3(i * 0.6f, 0, 0);
				Box(defender, new Vector3(0, 0.55f, 0), new Vector3(0.5f, 1.1f, 0.3f));
				defender.AddComponent<DefenderScript>();
			}
		}

		static GameObject Child(GameObject parent, string name)
		{
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			child.transform.localPosition = Vector3.zero;
			return child;
		}

		static void Part(GameObject parent, string name, string tag, bool trigger, Vector3 center, Vector3 size)
		{
			GameObject part = Child(parent, name);
			part.tag = tag;
			BoxCollider body = part.AddComponent<BoxCollider>();
			body.center = center;
			body.size = size;
			body.isTrigger = trigger;
		}

		/// <summary>A box mesh, so that the AR camera's `screen` lists the object.</summary>
		static void Box(GameObject go, Vector3 center, Vector3 size)
		{
			Vector3[] corners = new Vector3[8];
			for (int i = 0; i < 8; i++)
				corners[i] = center + Vector3.Scale(size, new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f));
			Mesh mesh = new Mesh();
			mesh.name = go.name;
			mesh.vertices = corners;
			mesh.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
			mesh.RecalculateBounds();
			go.AddComponent<MeshFilter>().mesh = mesh;
			go.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Diffuse")) { name = go.name };
		}
	}
}
