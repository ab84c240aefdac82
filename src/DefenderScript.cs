using UnityEngine;

public class DefenderScript : MonoBehaviour {
    /// <summary>
    /// Range in seconds for the random delay before a defender jumps.
    /// </summary>
    const float min = 0.1f;
    const float max = 0.4f;
    float timetojump,timeToIdle;

	DefenderState currentstate;

    BallScript ballscript;
    float velocity;
	// Use this for initialization
    
	void Start () 
    {
    }

	// Update is called once per frame
	void Update () 
    {   
    }
	
    public void Jump()
    {
    }


}
