using UnityEngine;

/// <summary>
/// Plays two assigned clips through two separate AudioSource fields.
/// </summary>
public class PlayTwoSounds : MonoBehaviour {
	private AudioSource sound1                          = null;
	private AudioSource sound2                          = null;
    public AudioClip clip1                              = null;
    public AudioClip clip2                              = null;
	
	// Use this for initialization
	void Start () {
	}
	
    // Update is called once per frame
	void Update () {
	}
}
