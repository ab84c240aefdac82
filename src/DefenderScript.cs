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
        currentstate = DefenderState.idle;
    }

    /// <summary>
    /// Speed at the start of a jump, and the pull back down, in scene units.
    /// </summary>
    const float jumpVelocity = 3;
    const float gravity = 9.8f;

	// Update is called once per frame
	void Update () 
    {   
        switch (currentstate)
        {
            case DefenderState.waittojump:
                timetojump -= Time.deltaTime;
                if (timetojump <= 0)
                {
                    velocity = jumpVelocity;
                    currentstate = DefenderState.jump;
                }
                break;
            case DefenderState.jump:
                Vector3 position = transform.localPosition;
                position.y += velocity * Time.deltaTime;
                velocity -= gravity * Time.deltaTime;
                timeToIdle += Time.deltaTime;
                if (position.y <= 0)
                {
                    position.y = 0;
                    velocity = 0;
                    timeToIdle = 0;
                    currentstate = DefenderState.idle;
                }
                transform.localPosition = position;
                break;
        }
    }
	
    /// <summary>
    /// Jumps after a short random delay, so a wall of defenders does not jump as one.
    /// </summary>
    public void Jump()
    {
        if (currentstate != DefenderState.idle)
            return;
        timetojump = Random.Range(min, max);
        currentstate = DefenderState.waittojump;
    }


}
