/*
 * Resolves what happens when the player's head, an aggressive creature or the green ability's
 * collider touches something, with every successful eat going through EatFunction, which credits
 * Head.instance. Whether a Specie can be eaten depends only on its minLevel against the head's
 * subLevel. The head and aggressive paths also honour Head's eat cooldown and level-change checks,
 * while the green-ability path skips both.
 */
using UnityEngine;

public class CollisionFunction {
	public static void OnCollision (Head me, Collider otherCollider)
	{
		Head head = me;
		// Aggressive creatures are resolved from their own side in the AggressiveSpecie overload.
		if (otherCollider.GetComponent<AggressiveSpecie> ()) {	
			return;
		}	
		Specie specie = otherCollider.GetComponent<Specie> ();
		if (specie) {
			if (CheckEatPosibilityForPlayer (head, specie)) 
			{	
				if(!head.CanIEat())
					return;
				if(head.AmIChangingLevelOnNotBosLevel())
					return;
				bool eatblock = false;
				// Any non-null entry in eatFirst blocks eating this Specie; null entries count as
				// cleared.
				foreach(Specie sp in specie.eatFirst){
					if(sp != null)
						eatblock = true;
				}
				if(eatblock){
					head.eatMeFX();
				}
				else{
					EatFunction(specie);
				}
			}else{
				head.eatMeFX();
			}
		}
	}
	
	public static void OnCollision(AggressiveSpecie me, Collider otherCollider){
		
		if(otherCollider.GetComponent<Specie>()){
			return;
		}
		Head head = Head.instance;
		if (CheckEatPosibilityForPlayer (Head.instance, me.specie)) 
		{
			if(!head.CanIEat())
				return;
			if(head.AmIChangingLevelOnNotBosLevel())
				return;
			EatFunction(me.specie);
		} else {
			// Each color loses percentEat percent of its score, truncated and then clamped to
			// [minEat, maxEat]: blueScore 200 with percentEat 10 gives 20, cut to 15 if maxEat is
			// 15.
			int blue = (int)(head.blueScore * (me.percentEat / 100.0f));
			int red = (int)(head.redScore * (me.percentEat / 100.0f));
			int green = (int)(head.greenScore * (me.percentEat / 100.0f));
			if(blue < me.minEat) blue = me.minEat; else if(blue > me.maxEat) blue = me.maxEat;
			if(red < me.minEat) red = me.minEat; else if(red > me.maxEat) red = me.maxEat;
			if(green < me.minEat) green = me.minEat; else if(green > me.maxEat) green = me.maxEat;
			head.blueScore -= blue;
			head.redScore -= red;
			head.greenScore -= green;
			head.eatMeFX();
		}
	}
	
	public static void OnCollision(GreenSpecielAbility me, Collider otherCollider){
		Specie specie = otherCollider.GetComponent<Specie>();
		if(specie == null)
			return;
		if(CheckEatPosibilityForPlayer(Head.instance, specie))
		{
			EatFunction(specie);
		}else{
			Head.instance.eatMeFX();
		}
	}
	private static void EatFunction(Specie sp){
		Head head = Head.instance;
		head.SetEatCooldown();
		head.WingsAdjuster();
		int r = sp.redS;
		int g = sp.greenS;
		int b = sp.blueS;
		int w = sp.whiteS;
		head.redScore += r;
		head.blueScore += b;
		head.greenScore += g;
		// White points go to the score matching the head's color (0 blue, 1 red, 2 green); any
		// other color value drops them.
		switch(head.color){
		case 0:
			head.blueScore += w;
			break;
		case 1:
			head.redScore += w;
			break;
		case 2:
			head.greenScore += w;
			break;
		}
		head.adjustTail();
		sp.Kill();
		head.eatFX();
		// Red (1) or blue (0) wins only when strictly largest; green and every tie fall to 2, so r
		// 3, b 3, g 1 gives 2.
		if(r > b && r > g){
			head.tailEffect1(1);
		}
		else if(b > r && b > g){
			head.tailEffect1(0);
		}else{
			head.tailEffect1(2);
		}
	}
	
	private static bool CheckEatPosibilityForPlayer(Head head, Specie specie){
		// && binds tighter than ||, so the Specie is edible when minLevel is 0, or when it is
		// non-negative and at most subLevel; a negative minLevel is never edible.
		return specie.minLevel >= 0 && specie.minLevel <= head.subLevel
			|| specie.minLevel == 0;
	}
}
