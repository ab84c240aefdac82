// Stand-in for the Unity engine: sound. Playing prints "sound: <clip name>".
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Not Unity (clips are assets there): a named placeholder for the host.</summary>
		public AudioClip(string name) { this.name = name; }
		public float length { get; set; } = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		/// <summary>Until Stop or Pause; a clip that does not loop stops after its length.</summary>
		public bool isPlaying { get { return playing && (loop || clip == null || Time.time - startTime < clip.length); } }

		bool playing;
		float startTime;

		public void Play()
		{
			playing = true;
			startTime = Time.time;
			Console.WriteLine("sound: " + (clip != null ? clip.name : ""));
		}
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + (clip != null ? clip.name : "")); }
		public void Stop() { playing = false; }
	}
}
