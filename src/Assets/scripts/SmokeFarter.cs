/*
 * Fart starts every emitter and spawns a smoke cloud at this position. Update counts
 * fartTimeToLive down and stops the emitters at zero, and a new Fart restarts the countdown.
 */
using UnityEngine;

public class SmokeFarter : MonoBehaviour {

	public ParticleEmitter[] emitters;
	private float timeToLive;
	public GameObject smokeCloudPrefab;
	public float fartTimeToLive = 1.0f;
	
	void Start () {
		
	}

	void Update () {
	
		if (timeToLive > 0) {
			timeToLive -= Time.deltaTime;
			if (timeToLive <= 0) {
				timeToLive = 0;
				foreach(ParticleEmitter p in emitters)
					p.emit = false;
			}
		}
		
	}
	
	public void Fart() {
		
		foreach(ParticleEmitter p in emitters)
			p.emit = true;
		timeToLive = fartTimeToLive;
		Instantiate(smokeCloudPrefab, transform.position, Quaternion.identity);
		
	}
	
}
