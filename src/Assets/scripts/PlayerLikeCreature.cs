/*
 * Specie that sets its chain's flow to the idle, forward or turning preset after each physics
 * update. It uses the same throttle and 0.1 turn threshold as PhysicsObjectWithChain.
 */
using UnityEngine;

public class PlayerLikeCreature : Specie {

	public Chain chain;
	public float chainFlowAmplitudeIdle = 0.01f;
	public float chainFlowAmplitudeForward = 0.03f;
	public float chainFlowAmplitudeTurn = 0.02f;
	public float chainFlowFrequencyIdle = 2.5f;
	public float chainFlowFrequencyForward = 6.0f;
	public float chainFlowFrequencyTurn = 3.0f;

	protected override void Start () {
		base.Start();
	}
	
	protected override void updatePhysics () {
		
		base.updatePhysics();
		
		if(throttle > 0) {
			if(Mathf.Abs(turnValue) > 0.1f) {
				chain.flowFrequency = chainFlowFrequencyTurn;
				chain.flowAmplitude = chainFlowAmplitudeTurn;
			} else {
				chain.flowFrequency = chainFlowFrequencyForward;
				chain.flowAmplitude = chainFlowAmplitudeForward;
			}
		} else {
			chain.flowFrequency = chainFlowFrequencyIdle;
			chain.flowAmplitude = chainFlowAmplitudeIdle;
		}
		
	}
	
	/// <summary>
	/// The chain is a separate object, so it is destroyed here along with the creature.
	/// </summary>
	public override void Kill() {
		base.Kill();
		Destroy(chain.gameObject);
	}
	
}
