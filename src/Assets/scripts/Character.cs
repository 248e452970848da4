/*
 * Drives the player creature. Each Update it plays a scripted menu path, advances a dive to a
 * deeper or shallower layer, or steers toward an externally set follow point while being kept in
 * bounds and pushed around big bellies. Layers sit 10 units apart on z; with a Cylinder, a dive
 * heads for a tapped collider and turns back automatically. goDeep, goShallow, _nitro and _flash
 * are each 0 when idle, start at a tiny positive value and return to 0 at their end. FixedUpdate
 * refreshes the list of nearby big bellies that Update and the dive checks read.
 */
using UnityEngine;
using System.Collections.Generic;

public class Character : PhysicsObjectWithChain
{
	private Vector2 followPoint;
	private Transform followColliderTransform;
	public bool move = false;
	public Transform representation;
	private float goDeepShallowSpeed = 1.0f;
	private float goDeepDeepness = 3.0f;
	/// <summary>
	/// Dive progress; it runs up to 1 on normal levels and up to goDeepDeepness on cylinder levels.
	/// </summary>
	private float goDeep = 0.0f;
	private float goShallow = 0.0f;
	private int level = 0;
	public float getGoDeep {
		get {
			return goDeep;
		}
	}
	public float getGoShallow {
		get {
			return goShallow;
		}
	}
	public float getGoDeepDeepness {
		get {
			return goDeepDeepness;
		}
	}
	/// <summary>
	/// Index into BossLevels' levelPoints and levelDistance; BossLevelUp advances it and the
	/// y-bound in Update reads it.
	/// </summary>
	private int justABossLevelIterator = 0;
	public float goBackToCenterDistance = 140.0f;
	private bool _isChangingLevel = false;
	public bool isChangingLevel(){
		return _isChangingLevel;	
	}
	public GameObject transitionIN;
	public GameObject transitionOUT;
	public GameObject zoomFX;
	public GameObject flashFX;
	public float flashEffectDuration = 2.0f;
	private float _nitro = 0.0f;
	private float _flash = 0.0f;
	public float flashEffect = 0.0f;
	public float nitroSpeed = 2.0f;
	public float nitroRenewSpeed = 0.75f;
	public float flashRenewSpeed = 0.75f;
	public float chainFlowAmplitudeNitro = 0.08f;
	public float chainFlowFrequencyNitro = 16.0f;
	public static Character instance;
	private OneActivator oneActivator;
	private BossLevels bl;
	private List<BigBelly> bigBellies = new List<BigBelly>();
	private List<BigBelly> currentBigBellies = new List<BigBelly>();
	private float lastBigBeliesUpdate = 0.0f;
	private float currentBigBeliesUpdateRate = 1.0f;
	private bool justOnce = true;
	void Awake()
	{
		instance = this;
	}
	public Cylinder cylinder;
	private bool cylinderLevel = false;
	public bool dontChangeLevel = false;
	void OnLevelWasLoaded(int i)
	{
		// Scenes 1 and 2 keep the current position; scene 4 skips the deferred setup that Update
		// runs after a load.
		if(i != 1 && i != 2)
			transform.position = Vector3.zero;
		if(i != 4)
			levelHasJustBeenLoaded = true;
		level = 0;
		_isChangingLevel = false;
		if(Application.loadedLevel == 6 || Application.loadedLevel == 8 || Application.loadedLevel == 17){
			goBackToCenterDistance = 70.0f;
		}
		else{
			goBackToCenterDistance = 140.0f;
		}
	}
	protected override void Start()
	{
		base.Start();
		level = 0;
		angle = Mathf.PI / 2.0f;
		// The smallest positive float keeps the velocity vector nonzero at the start.
		vel.y = float.Epsilon;
		vel.x = 0;
	}
	void MainMenuUpdate(){
		chain.flowFrequency = chainFlowFrequencyForward;
		chain.flowAmplitude = chainFlowAmplitudeForward;
		turn(-0.15f);
		accelerate(1);
		updatePhysics();
	}
	int slotsMenuPhase = -1;
	public bool slotsMenuExchange = false;
	public Texture colorTex;
	public Texture sparkleTex;
	public int GetSlotsMenuPhase(){
		return slotsMenuPhase;
	}
	/// <summary>
	/// Phases: -1 waits for slotsMenuExchange; 0 accelerates until angle passes 8 rad; 1 brakes
	/// until slotsMenuExchange is set again; 2 accelerates until angle reaches π/2 + 3π ≈ 10.99
	/// rad; above 2 restarts at phase 0 with angle 3π/2, a Reset chain and position (-9, 0, 0).
	/// </summary>
	void SlotMenuUpdate(){
		if(slotsMenuPhase == 0){
			chain.flowFrequency = chainFlowFrequencyForward;
			chain.flowAmplitude = chainFlowAmplitudeForward;
			turn(0.13f);
			accelerate(1);
			if(angle > 8.0f){
				slotsMenuPhase ++;
			}
		}else if(slotsMenuPhase == 1){
			turn(0.13f);
			brake();
			if(slotsMenuExchange){
				slotsMenuExchange = false;
				slotsMenuPhase ++;
			}
		}else if(slotsMenuPhase == 2){
			chain.flowFrequency = chainFlowFrequencyForward;
			chain.flowAmplitude = chainFlowAmplitudeForward;
			turn(0.08f);
			accelerate(1);
			if(angle >= Mathf.PI / 2.0f + Mathf.PI * 2.0f * 1.5f){
				slotsMenuPhase ++;
			}
		}else if(slotsMenuPhase > 2 || (slotsMenuPhase == -1 && slotsMenuExchange)){
			slotsMenuExchange = false;
			angle = Mathf.PI / 2.0f + Mathf.PI;
			slotsMenuPhase = 0;
			Reset();
			transform.position = new Vector3(-9.0f,0.0f,0.0f);
		}
		updatePhysics();
	}
	
	/// <summary>
	/// Shrinks the chain to its head and last element, both hidden, clears the wings and extra
	/// animation objects, then re-runs Head.Start.
	/// </summary>
	public void Reset(){
		if(chain.tailWings){
			Destroy(chain.tailWings.gameObject);
		}
		if(chain.headWings){
			Destroy(chain.headWings.gameObject);
		}
		if(chain.middleWings){
			Destroy(chain.middleWings.gameObject);
		}
		chain.tailWings = null;
		chain.headWings = null;
		chain.middleWings = null;
		int a = 0;
		foreach(ChainElement ce in chain.chainElements){
			// Unity's Destroy takes effect after the current update, so destroying middle elements
			// inside this loop leaves the array intact until it is replaced below.
			if(a < 1 || a == chain.chainElements.Length - 1){
				GameObject element;
				if(a == 0){
					 element = ce.transform.FindChild("headLR").gameObject;
				}
				else{
					element = ce.transform.FindChild("segment").gameObject;
					Transform Rep = ce.transform.Find("segment/rep");
					if(Rep.GetComponent<SkinnedMeshRenderer>()){
						Rep.GetComponent<SkinnedMeshRenderer>().enabled = false;
					}
				}
				Renderer[] renderers = element.GetComponentsInChildren<Renderer>();
				foreach(Renderer r in renderers){
					r.enabled = false;
				}
			}else{
				Destroy(ce.gameObject);
			}
			a++;
		}
		ChainElement[] fewCE = new ChainElement[2];
		fewCE[0] = chain.chainElements[0];
		fewCE[1] = chain.chainElements[chain.chainElements.Length - 1];
		chain.chainElements = fewCE;
		fewCE[1].chainParent = fewCE[0].transform;
		fewCE[1].GetComponent<TrailRenderer>().enabled = false;
		Transform color = chain.chainElements[0].transform.FindChild("color");
		color.renderer.material.mainTexture = sparkleTex;
		color.renderer.material.SetColor("_TintColor",Color.white);
		color = chain.chainElements[1].transform.FindChild("color");
		color.renderer.material.mainTexture = sparkleTex;
		color.renderer.material.SetColor("_TintColor",Color.white);
		// color is a child of the last element, so that element is what gets scaled to 0.1.
		Vector3 scale = color.parent.localScale;
		scale.x = 0.1f;
		scale.y = 0.1f;
		scale.z = 0.1f;
		color.parent.localScale = scale;
		Head.instance.Start();
		transform.position = Vector3.zero;
		foreach(ChainElement ce in chain.GetComponentsInChildren<ChainElement>()){
			if(ce.chain == null)
				Destroy(ce.gameObject);
		}
		Animation[] animations = Head.instance.gameObject.GetComponentsInChildren<Animation>();
		if(animations.Length > 1){
			foreach(Animation anm in animations){
				if(anm.gameObject != Head.instance.headAnimation)
					Destroy(anm.gameObject);
			}
		}
	}
	
	void FixedUpdate(){
		if(Time.realtimeSinceStartup > lastBigBeliesUpdate + currentBigBeliesUpdateRate){
			lastBigBeliesUpdate = Time.realtimeSinceStartup;
			currentBigBellies.Clear();
			float distance = 20.0f;
			if(cylinder)
				distance = 100.0f;
			bool restartScan = true;
			// Removing from bigBellies invalidates the running foreach, so each null removal
			// restarts the scan.
			while(restartScan){
				restartScan = false;
				foreach(BigBelly bd in bigBellies){
					if(bd == null){
						bigBellies.Remove(bd);
						restartScan = true;
						break;
					}
					if(!bd.enabled)
						continue;
					float dist = Vector3.Distance(
					transform.position,
					bd.transform.position);
					if(dist < distance){
						currentBigBellies.Add(bd);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Seconds of uninterrupted push-out by big bellies: Update zeroes it on any frame without a
	/// push, and past 2 s it skips belly collisions for 1 s.
	/// </summary>
	float collisionCounter = 0.0f;
	float ignoreCollisionCounter = 0.0f;
	bool levelHasJustBeenLoaded = false;
	
	void Update()
	{
		float localCollisionCounter = collisionCounter;
		if(levelHasJustBeenLoaded){
			bl = BossLevels.instance;
			cylinder = FindObjectOfType(typeof(Cylinder)) as Cylinder;
			// cylinderLevel keeps the scene's answer even after turnOffCylinder clears cylinder.
			if(cylinder){
				cylinderLevel = true;
			}
			else{
				cylinderLevel = false;
			}
			oneActivator = OneActivator.instance;
			if(LevelInformation.instance.slotMenu){
				slotsMenuExchange = false;
				angle = Mathf.PI / 2.0f + Mathf.PI;
				slotsMenuPhase = 0;
				Reset();
				transform.position = new Vector3(-9.0f,0.0f,0.0f);
			}else if(LevelInformation.instance.mainMenu){
				transform.position = new Vector3(-4.0f,0.0f,0.0f);
				angle = Mathf.PI / 2.0f;
			}else{
				transform.position = new Vector3(0.0f,0.0f,0.0f);
				angle = Mathf.PI / 2.0f;
			}
			Head.instance.SetPerformanceParameters();
			GameObject headLR = Head.instance.transform.FindChild("headLR").gameObject;
			if(headLR){
				GreenSpecielAbility green = headLR.GetComponent<GreenSpecielAbility>();
				if(green){
					green.collider.enabled = true;
					green.collider.enabled = false;
				}
			}
			levelHasJustBeenLoaded = false;
		}
		
		if(LevelInformation.instance.mainMenu){
			MainMenuUpdate();
			return;
		}
		if(LevelInformation.instance.slotMenu){
			SlotMenuUpdate();
			return;
		}
		// justOnce is never set back to true, so this one-unit lift happens once per object.
		if(justOnce){
			transform.position += Vector3.up;
			justOnce = false;
		}
		if(goDeep > 0.0f)
		{
			speed = maxSpeed;
			goDeep += Time.deltaTime * goDeepShallowSpeed;
			if(!cylinder){
				if(goDeep >= 1.0f)
				{
					goDeep = 0.0f;
					level ++;
					if(oneActivator)
					oneActivator.layerDeeper2();
				}
				Vector3 npos = this.transform.position;
				// Interpolates between layers: level 0 with goDeep 0.5 gives z 5; at goDeep 1,
				// level becomes 1 and z settles at 10.
				npos.z = 10.0f * (level + goDeep - goShallow);
				transform.position = npos;
			}
			else{
				if(goDeep >= goDeepDeepness)
				{
					// goDeep is zeroed before goShallower, which refuses while any dive runs; the
					// return trip starts at once.
					goDeep = 0.0f;
					level ++;
					goShallower();
				}
				Vector3 npos = this.transform.position;
				// goDeepDeepness is in layers, set by diveTap: a target at z 30 gives 3.25, so
				// from level 0 the dive ends at z 32.5.
				npos.z = (goDeep) * 10.0f + 10.0f * goDeepDeepness * level;
				transform.position = npos;
			}
			if(!cylinder)
				angle += Time.deltaTime * Mathf.PI * 2.0f * goDeepShallowSpeed;
			else if(followColliderTransform){
				Vector2 dir = followColliderTransform.position - transform.position;
				// Only x and y count toward the target; within 0.2 units speed scales linearly, so
				// at 0.1 it is half of maxSpeed.
				if(dir.magnitude >= 0.2f){
					angle = Angle.getAngle(dir);
				}
				else{
					angle = Angle.getAngle(dir);
					speed = maxSpeed*(dir.magnitude / 0.2f);
				}
			}
			_isChangingLevel = true;
			foreach(BigBelly bb in currentBigBellies){
				if(bb == null){
				
				}
				else{
					if(!bb.enabled)
						continue;
					float dist = Vector3.Distance(transform.position, bb.transform.position);
					// Being in a belly's ring between its small and big radius, outside its
					// isInAss region, aborts the dive.
					if(dist < bb.bigBellyRadiusBig && dist > bb.bigBellyRadiusSmall && !bb.isInAss(transform.position))
					{
						cancelDive();
					}
				}
			}
		}
		else if(goShallow > 0.0f)
		{
			speed = maxSpeed;
			goShallow += Time.deltaTime * goDeepShallowSpeed;
			if(!cylinder){
				if(goShallow >= 1.0f)
				{
					goShallow = 0.0f;
					level --;
					if(oneActivator)
					oneActivator.layerShallower2();
				}
				Vector3 npos = this.transform.position;
				npos.z = 10.0f * (level + goDeep - goShallow);
				transform.position = npos;
			}
			else{
				if(goShallow >= goDeepDeepness)
				{
					goShallow = 0.0f;
					level -- ;
				}
				Vector3 npos = this.transform.position;
				npos.z = -(goShallow) * 10.0f + 10.0f * goDeepDeepness * level;
				transform.position = npos;
			}
			angle -= Time.deltaTime * Mathf.PI * 2.0f * goDeepShallowSpeed;
			_isChangingLevel = true;
		}else
		{
			if(_nitro > 0.0f)
			{
				// Nitro cooldown: only when this is back at 0 can nitro fire again.
				_nitro = _nitro + Time.deltaTime * nitroRenewSpeed;
				if(_nitro >= 1.0f)
				{
					_nitro = 0.0f;
				}
			}
			_isChangingLevel = false;
			//reaching towards bound
			Vector2 dir = (followPoint - (Vector2)transform.position).normalized;
			Vector2 perp;
			// perp is vel turned by 90°, (-y, x); its dot product with dir tells which side the
			// target lies on.
			perp.x = -vel.y;
			perp.y = vel.x;
			perp.Normalize();
			bool forceTurn = false;
			if(!cylinderLevel)
			{
				// Outside the tutorial, drifting past goBackToCenterDistance from the origin
				// forces a turn back toward it.
				if(((Vector2)transform.position).magnitude > goBackToCenterDistance)
				{
					if(!LevelInformation.instance || !LevelInformation.instance.tutorial){
						forceTurn = true;
						dir = -((Vector2)transform.position).normalized;
					}
				}
			}
			
			if(cylinder && BossLevels.instance)
			{
				if(!bl){
					bl = BossLevels.instance;
				}
				if(transform.position.y <= 0.0f){
					forceTurn = true;
					dir = new Vector2(0.0f,1.0f);
				}
				if(bl){
					if(transform.position.y >= bl.levelDistance[justABossLevelIterator])
					{
						forceTurn = true;
						dir = new Vector2(0.0f,-1.0f);
					}
				}
			}
			
			if(ignoreCollisionCounter <= 0.0f){
				bool restartScan = true;
				while(restartScan){
					restartScan = false;
					foreach(BigBelly bb in currentBigBellies){
						if(bb == null){
							currentBigBellies.Remove(bb);
							restartScan = true;
							break;
						}
						float zDiff = transform.position.z - bb.transform.position.z;
						// Bellies more than 5 units away in z lie on another layer and are
						// skipped, except with a cylinder.
						if(Mathf.Abs(zDiff) > 5.0f && !cylinder)
							continue;
						float dist = Vector3.Distance(transform.position, bb.transform.position);
						if(bb.characterInside)
						{
							// Inside a belly, leaving the small radius outside the isInAss region
							// moves the creature back onto that radius and steers it toward the
							// center.
							if(dist > bb.bigBellyRadiusSmall && !bb.isInAss(transform.position))
							{
								forceTurn = true;
								dir = ((Vector2)(bb.transform.position - transform.position)).normalized;
								transform.position += (Vector3)dir * (dist - bb.bigBellyRadiusSmall);
							}
							if(dist > bb.bigBellyRadiusBig)
							{
								bb.characterInside = false;
							}
						}else{
							// Outside, it is pushed out to the big radius: with big radius 5 and
							// distance 4, (dist − big) is −1, so it moves 1 unit away from the
							// center.
							if(dist < bb.bigBellyRadiusBig  && !bb.isInAss(transform.position))
							{
								forceTurn = true;
								dir = -((Vector2)(bb.transform.position - transform.position)).normalized;
								transform.position -= (Vector3)dir * (dist - bb.bigBellyRadiusBig);
								collisionCounter += Time.deltaTime;
							}
							if(dist < bb.bigBellyRadiusSmall)
							{
								bb.characterInside = true;
							}
						}
					}
				}
			}
			// With the target behind (dot_prod false), any side value picks a full turn; in front,
			// a side value within ±0.1 only trims the heading.
			bool dot_prod = Vector2.Dot(dir, vel.normalized) > 0;
			float prod = Vector2.Dot(dir, perp);
			if(move || forceTurn){
				if(prod > 0.1f || (!dot_prod && (prod > 0.0f))){
					turnLeftTo(prod * 3.0f, dir);
				}
				else if(prod < -0.1f || (!dot_prod && (prod < 0.0f))){
					turnRightTo(prod * 3.0f, dir);
				}else{
					turn(prod * 3.0f);
				}
				// Thrust grows with distance to the follow point: 5 units away gives
				// accelerate(2).
				float driveVel = Vector2.Distance( followPoint, transform.position );
				driveVel *= 0.4f;
				accelerate( driveVel );
			}
			else{
				turn(0.0f);
				brake();
			}
		}
		if(_flash > 0.0f)
		{
			_flash += Time.deltaTime * flashRenewSpeed;
			if(_flash >= 1.0f)
			{
				_flash = 0.0f;
			}
		}
		if(flashEffect > 0.0f)
		{
			flashEffect -= Time.deltaTime;
			if(flashEffect < 0.0f)
			{
				flashEffect = 0.0f;
			}
		}
		updatePhysics();
		if(_nitro > 0.0f){
			// Blends by (1 − _nitro): at _nitro 0.25 the flow is 75% of the way from forward to
			// nitro values.
			chain.flowFrequency = chainFlowFrequencyForward + (1.0f - _nitro) * (chainFlowFrequencyNitro - chainFlowFrequencyForward);
			chain.flowAmplitude = chainFlowAmplitudeForward + (1.0f - _nitro) * (chainFlowAmplitudeNitro - chainFlowAmplitudeForward);
		}
		if(collisionCounter == localCollisionCounter)
			collisionCounter = 0.0f;
		if(collisionCounter > 2.0f){
			ignoreCollisionCounter = 1.0f;
		}
		ignoreCollisionCounter -= Time.deltaTime;
		if(ignoreCollisionCounter < 0.0f){
			ignoreCollisionCounter = 0.0f;
		}
	}

	/// <summary>
	/// At most one stage per call, never past the last index: with three stages, index 2 goes to 3
	/// and back to 2.
	/// </summary>
	public void BossLevelUp(int boosPoints){
		if(bl){
			if(bl.levelPoints [justABossLevelIterator] <= boosPoints)
				justABossLevelIterator ++;
			if(justABossLevelIterator == bl.levelPoints.Length)
				justABossLevelIterator --;
		}
	}
	
	public void setFollowPoint(Vector2 position){
		if(goDeep == 0.0f && goShallow == 0.0f)
			followPoint = position;
	}
	/// <summary>
	/// Refuses while a dive runs, on a cylinder above z 5, on normal levels inside any nearby
	/// belly, at or past z (levelsDeep − 1) * 10, and in the tutorial unless tutorialDesiredLevel
	/// is deeper than the current 1-based layer (z 0 is layer 1).
	/// </summary>
	public void goDeeper(){
		if(goDeep != 0.0f || goShallow != 0.0f)
			return;
		if(cylinder)
			if(transform.position.z > 5.0f)
				return;
		if(!cylinder){
			foreach(BigBelly bb in currentBigBellies){
				if(bb == null){
					continue;
				}
				if(bb.characterInside)
					return;
			}
		}
		if(LevelInformation.instance){
			if(transform.position.z >= (LevelInformation.instance.levelsDeep - 1)*10.0f)
				return;
			if(LevelInformation.instance.tutorial){
				int desiredLevel = (int)(transform.position.z * 0.1f) + 1;
				if(LevelInformation.instance.tutorialDesiredLevel <= desiredLevel)
					return ;
			}
		}
		ZoomFX();
		goDeep = 0.00001f;
		if(oneActivator)
			oneActivator.layerDeeper();
	}
	public void goShallower(){
		if(goDeep != 0.0f || goShallow != 0.0f)
			return;
		if(transform.position.z <= 5.0f)
			return;
		if(!cylinder){
			foreach(BigBelly bb in currentBigBellies){
				if(bb == null){
					continue;
				}
				if(bb.characterInside)
					return;
			}
		}
		if(LevelInformation.instance && LevelInformation.instance.tutorial){
			int desiredLevel = (int)(transform.position.z * 0.1f) + 1;
			if(LevelInformation.instance.tutorialDesiredLevel >= desiredLevel)
				return ;
		}
		ZoomFX();
		goShallow = 0.00001f;
		if(oneActivator)
			oneActivator.layerShallower();
	}
	public void nitro(int lev){
		if(_nitro == 0.0f)
		{
			// lev 10 gives maxSpeed * nitroSpeed * 1.1; 20.0f keeps the division in float.
			speed = maxSpeed * nitroSpeed * (1 + lev / 20.0f * 0.2f);
			_nitro = 0.00001f;
		}
	}
	public void flash(int lev){
		if(_flash == 0.0f)
		{
			if(flashFX)
				Instantiate(flashFX, new Vector3(transform.position.x,transform.position.y,transform.position.z),Quaternion.identity);	
			_flash = 0.00001f;
			// lev 10 makes the flash last 1.5 × flashEffectDuration, 3 s at the default 2.
			flashEffect = flashEffectDuration * (1 + lev / 20.0f);
		}
	}
	void greenEat(int lev){
		Head.instance.gameObject.GetComponentInChildren< GreenSpecielAbility >().level = lev;
		Head.instance.gameObject.GetComponentInChildren< GreenSpecielAbility >().Run();
	}
	public void specialAbility(bool onHead)
	{
		if(LevelInformation.instance && LevelInformation.instance.mainMenu ){
			return;
		}
		// Blue flash and green eat need onHead, while red nitro fires either way; playerLevel 0
		// blocks every ability.
		Head head = chain.chainElements[0].GetComponent<Head>();
		int color = head.color;
		if(head.playerLevel == 0){
			return;}

		if(color == 0 && head.blueSpecialAbilityLevel > 0 && onHead)
		{
			flash(head.blueSpecialAbilityLevel);
		}
		else if(color == 1 && head.redSpecialAbilityLevel > 0)
		{
			nitro(head.redSpecialAbilityLevel);
		}
		else if(color == 2 && head.greenSpecialAbilityLevel > 0 && onHead)
		{
			greenEat(head.greenSpecialAbilityLevel);
		}
	}
	
	
	
	/// <summary>
	/// On a cylinder level, a tap during a return reverses in place: the remaining return becomes
	/// dive progress and level drops, so z stays continuous when level was 1. The new depth is the
	/// collider's z in layers plus 0.25.
	/// </summary>
	public void diveTap(Collider collider){
		if(!cylinder)
			return;
		if(goDeep > 0.0f)
			return;
		if(goShallow > 0.0f)
		{
			goDeep = goDeepDeepness - goShallow;
			goDeepDeepness = collider.transform.position.z / 10.0f + 0.25f;
			goShallow = 0.0f;
			level --;
			if(cylinder)
				cylinder.lastCharacterXPos = cylinder.transform.position.x;
		}
		else{
			goDeepDeepness = collider.transform.position.z / 10.0f + 0.25f;
		}
		{
			Vector2 dir = collider.transform.position - transform.position;
			angle = Angle.getAngle(dir);
		}
		followColliderTransform = collider.transform;
		// After a reversal goDeep is already set, so goDeeper returns at once and Update carries
		// the dive on.
		goDeeper();
	}
	
	public void addBigBelly(BigBelly bb){
		bigBellies.Add(bb);
	}
	/// <summary>
	/// Starts the cylinder's final turn, marks the creature inside its belly, cancels any dive and
	/// clears cylinder, so Update's dive code uses its normal-level formulas.
	/// </summary>
	public void turnOffCylinder(){
		if(cylinder){
			cylinder.bloodBellyCenter.GetComponent<BigBelly>().characterInside = true;
			cylinder.prepareToDie = true;
			cylinder = null;
			dontChangeLevel = true;
			goDeep = 0.0f;
			goShallow = 0.0f;
		}
	}
	
	/// <summary>
	/// Turns a dive into a return over the distance covered: on a cylinder at level 0 with goDeep
	/// 0.8 (z 8), the return runs z from 8 to 0. If goShallower refuses, the level bump is undone.
	/// </summary>
	public void cancelDive(){
		if(goDeep > 0.0f){
			goDeepDeepness = goDeep;
			goDeep = 0.0f;
			level ++;
			goShallower();
			if(goShallow == 0.0f)
				level --;
		}
	}
	
	private void ZoomFX(){
		Instantiate(zoomFX, new Vector3(transform.position.x,transform.position.y,transform.position.z - 8.0f),Quaternion.identity);
		if(!transitionIN.audio.isPlaying){
			transitionIN.audio.Play ();
		}
	}
}
