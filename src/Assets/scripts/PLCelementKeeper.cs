/*
 * Removes a creature once every object in its elements list is gone. It lowers the level's count
 * for its color tag, reports a per-species achievement, kills any PlayerLikeCreature child and
 * destroys itself. Update polls the list each frame, so Kill runs on the first frame after the
 * last element is destroyed, or on the first frame if the list is empty.
 */
using UnityEngine;

public class PLCelementKeeper : MonoBehaviour {

	public GameObject[] elements;
	public SpecificSpecie specificSpecie;
	
	void Update () {
		
		// Any element still alive ends this frame's check. Unity's overloaded null test also
		// treats destroyed objects as null.
		foreach (GameObject g in elements) {
			if (g != null)
				return;
		}
		
		Kill ();
	}
	
	public void Kill() {
		
		if(LevelSpecieCounter.instance != null) {
			
			// Only these three tags change a counter; any other tag leaves the counts as they are.
			if(tag == "Green") LevelSpecieCounter.instance.green --;
			else if(tag == "Red") LevelSpecieCounter.instance.red --;
			else if(tag == "Blue") LevelSpecieCounter.instance.blue --;
			
		}
		
		ReportAchivment();
		
		// The child creature's own Kill also destroys its chain object.
		if(gameObject.GetComponentInChildren< PlayerLikeCreature >()) gameObject.GetComponentInChildren< PlayerLikeCreature >().Kill();
		
		Destroy(gameObject);
		
	}
	
	private void ReportAchivment() {
		
		// Each listed species maps to one achievement slot, from 5 through 15, with its own string
		// id. The local flag check keeps an achievement from being reported twice, and any other
		// species reports nothing.
		if(specificSpecie == SpecificSpecie.Nebula) {
			
			if(!AchivmentForGC.instance.achivmentList[5].localyAchive) AchivmentForGC.instance.reportLocalAchive(5, "ts6");
			return;
			
		} else if(specificSpecie == SpecificSpecie.Jellyfish) {
			
			if(!AchivmentForGC.instance.achivmentList[6].localyAchive) AchivmentForGC.instance.reportLocalAchive(6, "ts7");
			return;
			
		} else if(specificSpecie == SpecificSpecie.GlowingSquid) {
			
			if(!AchivmentForGC.instance.achivmentList[7].localyAchive) AchivmentForGC.instance.reportLocalAchive(7, "ts8");
			return;
			
		} else if(specificSpecie == SpecificSpecie.GlassSquid) {
			
			if(!AchivmentForGC.instance.achivmentList[8].localyAchive) AchivmentForGC.instance.reportLocalAchive(8, "ts9");
			return;
			
		} else if(specificSpecie == SpecificSpecie.Skeleton) {
			
			if(!AchivmentForGC.instance.achivmentList[9].localyAchive) AchivmentForGC.instance.reportLocalAchive(9, "ts10");
			return;
		
		} else if(specificSpecie == SpecificSpecie.Trucheon) {
			
			if(!AchivmentForGC.instance.achivmentList[10].localyAchive) AchivmentForGC.instance.reportLocalAchive(10, "ts11");
			return;
		
		} else if(specificSpecie == SpecificSpecie.Phantom) {
			
			if(!AchivmentForGC.instance.achivmentList[11].localyAchive) AchivmentForGC.instance.reportLocalAchive(11, "ts12");
			return;
		
		} else if(specificSpecie == SpecificSpecie.Anemone) {
			
			if(!AchivmentForGC.instance.achivmentList[12].localyAchive) AchivmentForGC.instance.reportLocalAchive(12, "ts13");
			return;
		
		} else if(specificSpecie == SpecificSpecie.Malaria) {
			
			if(!AchivmentForGC.instance.achivmentList[13].localyAchive) AchivmentForGC.instance.reportLocalAchive(13, "ts14");
			return;
		
		} else if(specificSpecie == SpecificSpecie.Fish) {
			
			if(!AchivmentForGC.instance.achivmentList[14].localyAchive) AchivmentForGC.instance.reportLocalAchive(14, "ts15");
			return;
		
		} else if(specificSpecie == SpecificSpecie.Bloodbelly) {
			
			if(!AchivmentForGC.instance.achivmentList[15].localyAchive) AchivmentForGC.instance.reportLocalAchive(15, "ts16");
			return;
			
		}
		
	}
	
}
