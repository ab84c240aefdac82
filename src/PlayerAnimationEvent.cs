using UnityEngine;

public class PlayerAnimationEvent : MonoBehaviour
{
	public PlayerAnimationEvent()
	{		
	}

	AudioSource audioSource;

	public void Start()
	{
		audioSource = gameObject.AddComponent<AudioSource>();
	}

    /// <summary>
    /// Called by an animation event, which passes its AnimationEvent argument; the event's object
    /// reference is the clip to play.
    /// </summary>
    public void playAudio(AnimationEvent animEvent)
    {
        audioSource.PlayOneShot((AudioClip)animEvent.objectReferenceParameter);
    }
}
