/*
 * On Start, adds two AudioSources to this object, gives them clip1 and clip2 and plays both at
 * once, each on its own source so neither stops the other.
 */
using UnityEngine;

public class PlayTwoSounds : MonoBehaviour {
	private AudioSource sound1                          = null;
	private AudioSource sound2                          = null;
    public AudioClip clip1                              = null;
    public AudioClip clip2                              = null;
	
	// Use this for initialization
	void Start () {
		sound1 = gameObject.AddComponent<AudioSource>();
		sound1.clip = clip1;
		sound2 = gameObject.AddComponent<AudioSource>();
		sound2.clip = clip2;
		sound1.Play();
		sound2.Play();
	}
	
    // Update is called once per frame
	void Update () {
	}
}
