using UnityEngine;

/// <summary>
/// Component whose Start and Update are empty, so it has no effect.
/// </summary>
public class TestPositionFilter : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
