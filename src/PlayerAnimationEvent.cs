using UnityEngine;

public class PlayerAnimationEvent : MonoBehaviour
{
	public PlayerAnimationEvent()
	{		
	}

	public void Start()
	{
	}

    /// <summary>
    /// Called by an animation event, which passes its AnimationEvent argument.
    /// </summary>
    public void playAudio(AnimationEvent animEvent)
    {
    }
}
