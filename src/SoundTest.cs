using UnityEngine;

/// <summary>
/// Uses the SoundObjectPrefab assigned in the editor.
/// </summary>
public class SoundTest : MonoBehaviour
{
	public GameObject SoundObjectPrefab = null;
	
	// Use this for initialization
	void Start ()
	{
		GameObject soundObject = Instantiate(SoundObjectPrefab);
		soundObject.GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
