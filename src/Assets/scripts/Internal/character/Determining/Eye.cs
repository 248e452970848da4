/*
 * On destruction, if the paired eye is already gone, gives headBigBelly the stored asses.
 */
using UnityEngine;

public class Eye : MonoBehaviour{
	
	public Eye otherEye;
	public BigBelly headBigBelly;
	public BigBellyAss[] headBigBellyAsses;
	
	void OnDestroy(){
		if(otherEye == null){
			//Update asses
			headBigBelly.asses = headBigBellyAsses;
		}
	}
}
