/*
 * Smoke cloud that slows the player's character while the player's head is inside its trigger.
 * After timeToLive it stops emitting and switches off its collider, and after timeToDestroy it
 * destroys itself; both timers count from spawn.
 */
using UnityEngine;

public class SmokeCloud : MonoBehaviour {

	public ParticleEmitter emitter;

	public float smokePenaltyTime = 2;
	public float smokePenaltyValue = 0.5f;

	public float timeToLive = 4.0f;
	public float timeToDestroy = 10.0f;

	public void Update() {

		timeToLive -= Time.deltaTime;
		if(timeToLive <= 0) {
			emitter.emit = false;
			collider.enabled = false;
		}

		timeToDestroy -= Time.deltaTime;
		if(timeToDestroy <= 0)
			Destroy(gameObject);

	}

	public void OnTriggerEnter(Collider otherCollider) {

		Head player = otherCollider.GetComponent<Head>();
		if(player == Head.instance) {
			Character.instance.smokePenalty = smokePenaltyTime;
			Character.instance.smokePenaltyValue = smokePenaltyValue;
		}

	}

	/// <summary>
	/// Setting the timer again on every step keeps the full penalty running until smokePenaltyTime
	/// after the head leaves.
	/// </summary>
	public void OnTriggerStay(Collider otherCollider) {

		Head player = otherCollider.GetComponent<Head>();
		if(player == Head.instance) {
			Character.instance.smokePenalty = smokePenaltyTime;
			Character.instance.smokePenaltyValue = smokePenaltyValue;
		}

	}

}
