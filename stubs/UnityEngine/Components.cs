// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (coroutines), yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;
		internal bool awoken, started;

		internal void Attach(GameObject go) { owner = go; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return ReferenceEquals(owner, null) ? null : owner.transform; } }
		public override string name
		{
			get { return ReferenceEquals(owner, null) ? base.name : owner.name; }
			set { if (ReferenceEquals(owner, null)) base.name = value; else owner.name = value; }
		}
		public bool CompareTag(string tag) { return owner.tag == tag; }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }

		// Legacy shortcuts (Unity 4).
		public Renderer renderer { get { return owner.renderer; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	/// <summary>Declares none of the messages (Awake, Start, Update...): the player loop finds them on the scripts.</summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the first step now, then one step a frame after Update (null waits a frame; a nested
		/// IEnumerator or Coroutine waits as in Unity).</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { PlayerLoop.StopCoroutines(this, null, null); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}
}
