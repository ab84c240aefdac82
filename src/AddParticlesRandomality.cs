/*
 * Every 0.1 seconds of level time, gives the attached particle emitter a new minimum and maximum
 * energy, each drawn separately between 3 and 10 by Random.Range.
 */
using UnityEngine;

public class AddParticlesRandomality : MonoBehaviour {
	
    float nextTimeToChangeValues = 0;
    float timer = 0.1f;
    float minRandom = 3;
    float maxRandom = 10;
	
	
	// Use this for initialization
	void Start () {		
		
	}
	
	// Update is called once per frame
	void Update () {		
		if(Time.timeSinceLevelLoad > nextTimeToChangeValues)
		{
			nextTimeToChangeValues = Time.timeSinceLevelLoad + timer;
			particleEmitter.minEnergy = Random.Range(minRandom,maxRandom);
		    particleEmitter.maxEnergy = Random.Range(minRandom,maxRandom);
		}
	}
}
