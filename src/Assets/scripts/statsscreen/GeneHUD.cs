/*
 * Fills the stats screen from Saver with colour totals, four trait percentages, skill percentages
 * and a stage number. The traits and skills come from counts of 'r', 'g' and 'b' in the gene
 * string and from the saved level. Nothing is filled in when there is no Saver instance.
 */
using UnityEngine;

public class GeneHUD : MonoBehaviour {
	
	public TextMesh redScore;
	public TextMesh greenScore;
	public TextMesh blueScore;
	
	public TextMesh speed;
	public TextMesh deftness;
	public TextMesh eatingSpeed;
	public TextMesh acceleration;
	public TextMesh skillR;
	public TextMesh skillG;
	public TextMesh skillB;
	public TextMesh stage;
	
	void Start () {
		Saver saver = Saver.instance;
		if(saver == null) {
			return;
		}
		string genepool = saver.GetGene();
		int level = saver.GetLevel();
		
		int r = 0;
		int g = 0;
		int b = 0;
		
		char[] sa = genepool.ToCharArray();
		
		for(int i = 0; i < genepool.Length; i++) {
			if(sa[i] == 'r') {
				r++;
			} else if(sa[i] == 'g') {
				g++;
			} else if(sa[i] == 'b') {
				b++;
			}
		}
		
		// Speed comes from the level and the others from letter counts; each is capped at 60 so
		// that it maps to 0-100%. Example: 15 'r' letters give Acceleration = 25%.
		var speedGene = level;
		var accelGene = r;
		var eatspeedGene = g;
		var deftGene = b;
		
		if(speedGene < 0)
			speedGene = 0;
		if(speedGene > 60)
			speedGene = 60;
		if(accelGene > 60)
			accelGene = 60;
		if(eatspeedGene > 60)
			eatspeedGene = 60;
		if(deftGene > 60)
			deftGene = 60;
		
		redScore.text = "= " + (saver.GetRed() + saver.GetGlobalRed());
		greenScore.text = "= " + (saver.GetGreen() + saver.GetGlobalGreen());
		blueScore.text = "= " + (saver.GetBlue() + saver.GetGlobalBlue());
		
		speed.text = "Speed = " + ((int)Mathf.Round((speedGene / 60f) * 100)) + "%";
		acceleration.text = "Acceleration = " + ((int)Mathf.Round((accelGene / 60f) * 100)) + "%";
		deftness.text = "Deftness = " + ((int)Mathf.Round((deftGene / 60f) * 100)) + "%";
		eatingSpeed.text = "Eating Speed = " + ((int)Mathf.Round((eatspeedGene / 60f) * 100)) + "%";
		
		// Level -1 is stage 0; other levels fall into bands of 20 below 60, and anything from 60
		// up is stage 4.
		if(level == -1) {stage.text = "Stage: 0";}
		else if(level < 20) {
			stage.text = "Stage: 1";
		} else if(level < 40) {
			stage.text = "Stage: 2";
		} else if(level < 60) {
			stage.text = "Stage: 3";
		} else {
			stage.text = "Stage: 4";
		}
		
		// Skills start counting after 4 letters and add 5% per letter, clamped to 0-100: 10 'g'
		// letters give (10-4)*5 = 30%.
		int ar = (accelGene - 4) * 5;
		int ag = (eatspeedGene - 4) * 5;
		int ab = (deftGene - 4) * 5;
		
		if(ar < 0)
			ar = 0;
		if(ar > 100)
			ar = 100;
		
		if(ag < 0)
			ag = 0;
		if(ag > 100)
			ag = 100;
		
		if(ab < 0)
			ab = 0;
		if(ab > 100)
			ab = 100;
		
		skillB.text = "Blue Skill = " + ab + "%";
		skillR.text = "Red Skill = " + ar + "%";
		skillG.text = "Green Skill = " + ag + "%";
	}
}
