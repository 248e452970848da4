/*
 * Drives the player's head: it loads progress from Saver.instance on scene load and in Start,
 * rebuilds the saved level by replaying quiet LevelUp calls, and then each frame turns the red,
 * green and blue scores into level-ups. Each level-up may lengthen the chain, add bold segments,
 * append a gene letter to geneString and switch color, which rebuilds the wings and segment
 * models. Gene counts per color set the special ability levels and, through
 * SetPerformanceParameters, the character's speed, turning and eat cooldown. SaveData writes the
 * same state back, except in the menu scenes.
 */
using UnityEngine;
using System.Collections;

public class Head : MonoBehaviour {
	
	public Character character;	
	public string geneString;
	public PhysicsObject physicsObject;
	public GameObject headAnimation;
	
	public ChainElement tailPrefab;
	public TailAdjuster adjuster;
	public Chain parentChain;
	public TrailRenderer tailTrail;
	
	public GameObject[] head;
	
	public GameObject[] headWingsR;
	public GameObject[] headWingsG;
	public GameObject[] headWingsB;
	
	public GameObject[] middleWingsR;
	public GameObject[] middleWingsG;
	public GameObject[] middleWingsB;
	
	public GameObject[] tailWingsR;
	public GameObject[] tailWingsG;
	public GameObject[] tailWingsB;
	
	public GameObject[] levelHeadR;
	public GameObject[] levelHeadG;
	public GameObject[] levelHeadB;
	
	public GameObject[] levelSegmentR;
	public GameObject[] levelSegmentG;
	public GameObject[] levelSegmentB;
	
	public GameObject[] levelBoldSegmentR;
	public GameObject[] levelBoldSegmentG;
	public GameObject[] levelBoldSegmentB;

	//Exp count
	public int globalRedScore = 0;
	public int globalBlueScore = 0;
	public int globalGreenScore = 0;
	
	public int redScore = 0;
	public int blueScore = 0;
	public int greenScore = 0;
	
	public int color = 0; // 0 - b, 1 - r, 2 - g
	
	public GameObject chainFX, chainFX2, dmgFX, dmgSFX;
	public ParticleEmitter flowFX;
	private float omnomnomCooldown = 0f;
	
	private Cylinder bossCylinder;
	
	public LevelCompleteSaver completedLevel;
	
	//object recyclers
	private ObjectFixedSizeRecycler chainFXrecycler;
	
	//Gene counters
	private int geneRedCount =0;
	private int geneGreenCount = 0;
	private int geneBlueCount = 0;
	
	private int boldSegments=0;
	
	//subLevel - кол-во пройденых зон
	private int _subLevel = -1;
	/// <summary>
	/// SetPerformanceParameters overwrites this, and each eat copies it into omnomnomCooldown.
	/// </summary>
	public float eatCooldownDuration = 1f;
	
	//Performance constants
	private float developmentMaxSpeedMin = 6.375f;
	private float developmentMaxSpeedMax = 10.5f;
	private float developmentAccelerationMin = 3f;
	private float developmentAccelerationMax = 3f;
	private float developmentAgilityMin = 2.5f;
	private float developmentAgilityMax = 8f;
	private float developmentOmnomnomMin = 0.8f;
	/// <summary>
	/// Min is larger than max, so the eat cooldown shrinks as green genes grow; the two
	/// acceleration values are equal, so acceleration stays 3.
	/// </summary>
	private float developmentOmnomnomMax = 0.2f;
	
	private Transform characterTail;
  
	public bool newGame = false;
	
	//Port for Saver
	Saver _saver;
	
	//Bonus wings port
	WingsAdjuster _wAdjuster;
	
	//Mod
	public int expHack = 1;
	
	GameObject greenEatFX;
	MeshRenderer greenEatFXMeshRenderer;
	
	
	//Get current red ability level.
	public int redSpecialAbilityLevel{
		get{
			// Every gene past the fourth counts as one level, capped at 20: 5 red genes give 1 and
			// 30 give 20. The green and blue properties below use the same rule.
			int level = geneRedCount;
			level-=4;
			if(level<0)level=0;
			if(level>20)level=20;
			return level;
		}
	}
	
	//Get current green ability level.
	public int greenSpecialAbilityLevel{
		get{
			int level = geneGreenCount;
			level-=4;
			if(level<0)level=0;
			if(level>20)level=20;
			return level;
		}
	}
	
	//Get current blue ability level.
	public int blueSpecialAbilityLevel{
		get{
			int level = geneBlueCount;
			level-=4;
			if(level<0)level=0;
			if(level>20)level=20;
			
			return level;
		}
	}
	//Get current character sub level.
	public int subLevel{
		get{
			return _subLevel;
		}
	}
	//Get current player level.
	public int playerLevel{
		get{
			// -1 means no level yet and maps to 0; sublevels 0-19 map to 1, 20-39 to 2, 40-59 to
			// 3, and 60 or more to 4.
			if(_subLevel<0)
				return 0;
			else if(_subLevel < 20)
				return 1;
			else if(_subLevel < 40)
				return 2;
			else if(_subLevel < 60)
				return 3;
			//can be 4
			return 4;
		}
	}
	//Return current point to level up
	public int nextLevelPoints{
		get{
			// The points needed grow exponentially: _subLevel -1 needs 16, 0 needs 17
			// (16.8*e^0.065 truncated), and 19 needs 61.
			return (int)((Mathf.Exp(0.065f*(_subLevel+1)))*16.8F);
		}
	}
	//Get current bold segment
	public int boldSegment{
		get{
			return boldSegments;
		}
	}

	//Get current global score
	public long globalScore{
		get{
			return globalBlueScore + globalGreenScore + globalRedScore + blueScore + greenScore + redScore;
		}
	}
	
	//Upd. gene from another scene
	public static Head instance;
	private bool slotsMenu = false;
	private bool mainMenu = false;
	
	
	private bool stage1, stage2, stage3;
	private bool sp10, sp50, sp100;
	
	
	/// <summary>
	/// Scene 1 marks the slots menu and scene 2 the main menu, and SetPerformanceParameters reads
	/// both flags; every scene except 1 reloads the completed-level flags.
	/// </summary>
	public void OnLevelWasLoaded(int level){
	
		if(level == 1){
			slotsMenu = true;
			mainMenu = false;
		}else if (level == 2){
			slotsMenu = false;
			mainMenu = true;
		}else{
			slotsMenu = false;
			mainMenu = false;
		}
		if(level != 1){
			_saver = Saver.instance;
			LevelInformation li = LevelInformation.instance;
			if(li && li.mainMenu){
				_saver.GetAchivments();	
			}
		
			//Load saved levels
			string levelData = _saver.GetLevels();
			// An empty saved string means no progress yet, so all 13 flags start false.
			if(levelData == string.Empty ){
				completedLevel = new LevelCompleteSaver();
			}else{
				completedLevel = new LevelCompleteSaver(levelData);
			}
		}
		
		// newGame reruns Start once to rebuild the state from the saver.
		if(newGame){
			Start();
			newGame = false;
		}
		
		// Setting the stage flags from the loaded level keeps Stage from announcing stages that
		// were already reached.
		stage1 = (playerLevel >= 1);
		stage2 = (playerLevel >= 2);
		stage3 = (playerLevel >= 3);
			
		
	}
	
	
	public void Start () {
		
		//clear
		omnomnomCooldown = 0.0f;
		geneRedCount = 0;
		geneGreenCount = 0;
		geneBlueCount = 0;
		
		
		
		if(chainFXrecycler == null){
			// Created only once and kept across Start reruns: five pooled chainFX copies under the
			// grandparent transform, used by tailEffect1Coroutine.
			chainFXrecycler = new ObjectFixedSizeRecycler(chainFX, this.transform.parent.parent, 5, new Quaternion(0.0f,0.0f,0.0f,0.0f));
		}
		
		if(!_saver){
			_saver = Saver.instance;
		}
		
		greenEatFX=GameObject.Find("greenEatFX");
		if(greenEatFX){
			greenEatFXMeshRenderer = greenEatFX.GetComponent<MeshRenderer>();
		}
		
		boldSegments = 0;
		//------------------
		instance = FindObjectOfType(typeof(Head)) as Head;
		character = physicsObject as Character;
		characterTail = GameObject.Find("Character Tail").transform;
		if(character){
			
			int characterLvl = _saver.GetLevel();
			//
			redScore = _saver.GetRed();
			greenScore = _saver.GetGreen();
			blueScore = _saver.GetBlue();
			//
			globalRedScore = _saver.GetGlobalRed();
			globalGreenScore = _saver.GetGlobalGreen();
			globalBlueScore = _saver.GetGlobalBlue();
			//
			color = _saver.GetColor();
			geneString = _saver.GetGene();
			
			//
			_subLevel =-1;
			
			//Generate LVL
			for(int i=-1;i<characterLvl;i++){
					// The loop runs characterLvl+1 quiet level-ups starting from _subLevel -1, so
					// a saved level 3 ends at _subLevel 3 with chain elements added at 0 and 2;
					// quiet calls change neither scores nor genes.
					LevelUp(true);
			}
			
		
	
			//Create genes
			char[] Genes = geneString.ToCharArray();
			// Gene counts are rebuilt from the saved string, and characters other than r, g and b
			// are ignored.
			for(int i=0;i<geneString.Length;i++){
				if(Genes[i]=='r'){
					geneRedCount++;					
				}else if(Genes[i]=='g'){
					geneGreenCount++;
				}else if(Genes[i]=='b'){
					geneBlueCount++;
				}
			}
		
			SetPerformanceParameters();	
		}
	
		//Make sure Character does not pitch or roll
		this.rigidbody.freezeRotation = true;
		//Make sure segments and the player do not collide.
		Physics.IgnoreLayerCollision(8,9,false);
	
		// Models are only swapped once a level exists, because CreateSegment indexes its arrays by
		// playerLevel-1.
		if(_subLevel>=0){
			if(color == 0){
				SetBlueColor();
			}else if(color  == 1){
				SetRedColor();
			}else if(color == 2){
				SetGreenColor();
			}
			adjustTail();
		}
	}
	
	private bool serchCylinder = true;
	void Update () {
		
		if(tailTrail != null){
	   		Color trailTrailColor = tailTrail.material.GetColor("_TintColor");
			// Trail opacity follows speed: a speed of 10 gives alpha 0.5.
			trailTrailColor.a = (Character.instance.speed * 0.05f);
			tailTrail.material.SetColor("_TintColor", trailTrailColor);		
		}
		
		
		
		// Keeps looking for the boss cylinder until it is found; if the character has none on the
		// first check, the search stops for good.
		if(!bossCylinder && character && serchCylinder){
			if(!character.cylinder){
				serchCylinder = false;
			}
			bossCylinder = character.cylinder;
		}
		if(character && character.cylinder) character.BossLevelUp(redScore + greenScore + blueScore);
		// Negative scores are clamped after this frame's BossLevelUp call has received their sum.
		if(redScore < 0) redScore=0;
		if(greenScore <0) greenScore =0;
		if(blueScore <0) blueScore =0;
		
		//Omnomnom
		if(omnomnomCooldown > 0.0f){
			omnomnomCooldown -= Time.deltaTime;
			// When the cooldown runs out, the second attack animation plays once and then idle is
			// queued.
			if(omnomnomCooldown < 0.0f){
				omnomnomCooldown = 0.0f;
				if(headAnimation){
					headAnimation.animation.CrossFade("attack2" , 0.01f);
					headAnimation.animation.CrossFadeQueued("idle" , 0.01f);
				}
			}
		}
		//Level up!
		if(redScore+blueScore+greenScore >= nextLevelPoints && (redScore+blueScore+greenScore) > 0){
			LevelUp();
			if(headAnimation){
				headAnimation.animation.CrossFade("attack" , 0.01f);
			}
		}
		
		if(physicsObject.speed <= 5.0f){
  			// Flow particles emit only above speed 5.
  			flowFX.emit =false;	
		}else{
			flowFX.emit =true;
		}
		
		Achivments();
		Stage();
	}
	
	public void eatFX(){
		if(headAnimation){
			headAnimation.animation.CrossFade("attack" , 0.01f);
		}
		// CanIEat stays false until Update counts this back down to zero.
		omnomnomCooldown = eatCooldownDuration;
	}
	
	public void OnTriggerEnter(Collider otherCollider){
		//Just call CollisionFunction.OnCollision.
		CollisionFunction.OnCollision(this,otherCollider);
	}
	
	public void SetEatCooldown(){
		omnomnomCooldown = eatCooldownDuration;
	}
	
	
	public void WingsAdjuster(){
		if(_wAdjuster){
			_wAdjuster.Adjust();
		}
	}
	
	public bool CanIEat(){
		return omnomnomCooldown <= 0.0f;
	}
	
	public bool AmIChangingLevelOnNotBosLevel(){
		return ( (character.isChangingLevel()) && ( character.cylinder == null ) );
	}
	
	//Eat Me FX! (When enemy eat you).
	public void eatMeFX(){
		Instantiate(dmgFX, this.transform.position, Quaternion.identity);
		dmgSFX.audio.Play();
		character.goShallower();
	}
	
	//Add more tail
	public void addChain(){
		ChainElement newElement = Instantiate(tailPrefab) as ChainElement;
		parentChain = transform.parent.GetComponent<Chain>();
		parentChain.AddChainElement(newElement);
	}
	//Eat!
	public void LevelUp(){
		LevelUp(false);
	}
	
	//Level Up!
	public void LevelUp(bool quiet){
		
		// Quiet calls, used when Start replays a saved level, skip the sound, notifications, gene
		// changes and score transfer.
		if(!quiet){
			audio.Play();
			if(Notification.instance != null){
				if(LevelInformation.instance == null || LevelInformation.instance.tutorial == false)Notification.instance.NewNotification(Dict.GetFromDictionary("Level"),2.0f);
			}
		}
		
		
		if(greenEatFXMeshRenderer && greenEatFXMeshRenderer.enabled){
			greenEatFXMeshRenderer.enabled = false;
		}
		bool calcOnly = false;
		
		LevelInformation li = LevelInformation.instance;
		// In the tutorial, a non-quiet level-up after the first one only recalculates: the
		// sublevel, chain and bold count stay the same and no gene is added.
		if(quiet == false &&  _subLevel!=-1 && li && li.tutorial){
			calcOnly = true;
		}else{
			//Increase level
			if(_subLevel==-1){
				// The first level, from -1 to 0, adds no gene.
				calcOnly=true;
			}
			_subLevel+=1;
			
			//Every other level, add a new tail block.
			//adding tail blocks is too expensive for the GPU when nearing level 50. (fixed by disabling several triggers)
			if(_subLevel % 2 == 0 && _subLevel <= 50){
				addChain();
			}
			
			//Make a new bold segment on odd levels and above level 50, below level 60.
			if(_subLevel % 2 == 1 || _subLevel > 50){
				if(_subLevel < 60)boldSegments+=1;
			}
			// Reaching sublevels 20 and 40 (stages 2 and 3) restarts the bold count, so sublevel
			// 21 has one bold segment.
			if(_subLevel == 20 || _subLevel == 40){
				boldSegments = 0;
			}
		}
		//More than 60 levels
		if(geneString!=null && geneString.Length >= 60){
			calcOnly = true;
		}
		
		if(!quiet){
			//Color
			if(redScore > blueScore && redScore > greenScore){
				SetRedColor();
				if(!calcOnly){
					geneString+="r";
					geneRedCount+=1;
				}
			}else if(greenScore > blueScore && greenScore > redScore){
				SetGreenColor();
				if(!calcOnly){
					geneString+="g";
					geneGreenCount+=1;
				}
			}else if(blueScore > redScore && blueScore > greenScore){
				SetBlueColor();
				if(!calcOnly){
					geneString+="b";
					geneBlueCount+=1;
				}
			}else{
				if(!calcOnly){
					if(color == 0){
						geneString+="b";
						geneBlueCount+=1;
					}else if(color == 1){
						geneString+="r";
						geneRedCount+=1;
					}else{
						geneString+="g";
						geneGreenCount+=1;
					}
				}
			}
		}
		//
		if(!quiet){
			//Move scores to global counter
			if(_subLevel > 0){
	            globalRedScore +=redScore;
	            globalGreenScore +=greenScore;
	            globalBlueScore +=blueScore;
	
			}
			redScore = 0;
			greenScore =0;
			blueScore = 0;
			adjustTail();
			tailEffect2();
			SetPerformanceParameters();
			
			//Show notification for special
			if(Notification.instance != null){
				// Each ability notice fires while that gene count is exactly 5 and the matching
				// color is active.
				if(redSpecialAbilityLevel == 1 && color == 1)Notification.instance.NewNotification(Dict.GetFromDictionary("RedAbility"),2.0f);
			}
			if(Notification.instance != null){
				if(greenSpecialAbilityLevel == 1 && color == 2)Notification.instance.NewNotification(Dict.GetFromDictionary("GreenAbility"),2.0f);
			}
			if(Notification.instance != null){
				if(blueSpecialAbilityLevel == 1 && color == 0)Notification.instance.NewNotification(Dict.GetFromDictionary("BlueAbility"),2.0f);
			}
		}
		
		// The last chain element always shows a trail, and both the head and that element take
		// character.colorTex.
		character.chain.chainElements[character.chain.chainElements.Length-1].GetComponent<TrailRenderer>().enabled = true;
	
		//Set own body color
		Transform realBody = transform.FindChild("color");
		realBody.renderer.material.mainTexture = character.colorTex;
		
		realBody = character.chain.chainElements[character.chain.chainElements.Length-1].transform.FindChild("color");
		realBody.renderer.material.mainTexture = character.colorTex;
	}
	
	public void adjustTail () {
		parentChain = transform.parent.GetComponent<Chain>();
		
		adjuster.Adjust();
		
		//Very magic...
		tailTrail.time = _subLevel * 0.08f;
		// The trail lasts 0.08 seconds per sublevel, kept between 0.2 and 4: sublevel 10 gives
		// 0.8, sublevel 2 gives 0.2, and sublevel 60 gives 4.
		if(tailTrail.time < 0.2f){
			tailTrail.time = 0.2f;
		}else if(tailTrail.time > 4f){
			tailTrail.time = 4f;
		}
	}
	//Good color change!
	public void tailEffect1(int mode){
		// Modes 0, 1 and 2 flash the head cyan, red or green over a dim grey base.
		Color tmpColorHead = new Color(0.2f,0.2f,0.2f,1f);
		
		//blue eat
		if(mode==0){
			tmpColorHead.b=2;
			tmpColorHead.g=2;
		}
		//red eat
		if(mode==1){
			tmpColorHead.r=3;
		}
		//green eat
		if(mode==2){
			tmpColorHead.g=2;
		}
		
		//default color
		Color tmpColor2 = new Color(0,0,0,1);
		// Segments are tinted toward the dominant score color, or white on a tie.
		if(redScore > blueScore && redScore > greenScore){
			tmpColor2 = Color.red;
			tmpColor2.g+=0.3f;
		}else if(greenScore > blueScore && greenScore > redScore){
			tmpColor2 = Color.green;
			tmpColor2.r+=0.3f;
		}else if(blueScore > redScore && blueScore > greenScore){
			tmpColor2 = Color.blue;
			tmpColor2.g+=0.3f;
		}else{
			tmpColor2 = Color.white;
		}
		
		 StartCoroutine( tailEffect1Coroutine(tmpColorHead, tmpColor2)); 
	}
	
	public IEnumerator tailEffect1Coroutine(Color tmpColor, Color tmpColor2){
		
		// Walks the chain one element every 0.3 seconds, placing a pooled flash on each element
		// and retinting its color child and trail.
		foreach( ChainElement tmp in parentChain.chainElements ){
			
			
			float distance = Mathf.Abs(this.transform.position.z - Camera.main.transform.position.z);
			// When the head is more than 19 units from the camera along z, both colors drop to
			// alpha 0.1.
			if(distance > 19){
				tmpColor.a = 0.1f; //alpha
				tmpColor2.a = 0.1f; //alpha
			}else{
				tmpColor.a = 1f; //alpha
				tmpColor2.a = 1f; //alpha
			}
			
			GameObject tmpOb = chainFXrecycler.NextFree;
			tmpOb.SetActiveRecursively(true);
			tmpOb.transform.position = tmp.transform.position;
			tmpOb.GetComponent<MyAlpha1>().endColor = tmpColor;
			tmp.transform.Find("color").renderer.material.SetColor("_TintColor",tmpColor2);
			if(tmp.GetComponent<TrailRenderer>())tmp.GetComponent<TrailRenderer>().material.SetColor("_TintColor", tmpColor2);
			
			yield return new WaitForSeconds(0.3f);
			// Each flash goes back to the pool before the next element, so one coroutine holds
			// only one pooled object at a time.
			chainFXrecycler.FreeObject(tmpOb);
			
		}
	}
	
	//Bad color change!
	public void tailEffect2(){
		// Needs at least two chain elements, because it spawns at index 1.
		Instantiate (chainFX2, parentChain.chainElements[1].transform.position, new Quaternion (0, 0, 0, 0));
	}
	
	public void SaveData(){
		//Slot machine
		LevelInformation slotMashine = Camera.mainCamera.GetComponent<LevelInformation>();
   		if(slotMashine && slotMashine.slotMenu){
			return;
		}
		
		if(slotMashine && slotMashine.mainMenu){
			return;
		}
		
		_saver.SetLevel(_subLevel);
		_saver.SetRed(redScore);
		_saver.SetGreen(greenScore);
		_saver.SetBlue(blueScore);
		
		_saver.SetGlobalRed(globalRedScore);
		_saver.SetGlobalGreen(globalGreenScore);
		_saver.SetGlobalBlue(globalBlueScore);
		
		_saver.SetColor(color);
		
		_saver.SetGene(geneString);
		_saver.SetAchivments();
		
		// Relies on completedLevel having been created by OnLevelWasLoaded.
		_saver.SetLevels(completedLevel.ToString());
		
		// Values are staged through the setters and then written by a single Save call.
		_saver.Save();
	}
	
	public void ResetData(){
		_saver.ClearSlot();
	}
	
	public void OnApplicationQuit(){
		SaveData();
	}
	
	public void OnApplicationPause(){
		SaveData();
	}
	
	
	//Public function
	public void goUpIfIsCharacter(){
		if(character){
			character.goShallower();
		}
	}
	
	private void Stage(){
		// Each stage notice shows only once, on the first frame playerLevel reaches that stage.
		if(playerLevel >= 1 && !stage1){
			stage1 = true;
			if(Notification.instance != null){
				Notification.instance.NewNotification(Dict.GetFromDictionary("Stage1"),2.0f);
			}
		}
		if(playerLevel >= 2 && !stage2){
			stage2 = true;
			if(Notification.instance != null){
				Notification.instance.NewNotification(Dict.GetFromDictionary("Stage2"),2.0f);
			}
		}
		if(playerLevel >= 3 && !stage3){
			stage3 = true;
			if(Notification.instance != null){
				Notification.instance.NewNotification(Dict.GetFromDictionary("Stage3"),2.0f);
			}
		}
	}
	
	
	private void Achivments(){
		
		//GCAchivments
		if(!AchivmentForGC.instance.achivmentList[1].localyAchive && globalScore >= 10 && !sp10){
			AchivmentForGC.instance.reportLocalAchive(1,"ts2");
			sp10 = true;
		}
		if(!AchivmentForGC.instance.achivmentList[2].localyAchive && globalScore >= 50 && !sp50){
			AchivmentForGC.instance.reportLocalAchive(2,"ts3");
			sp50 = true;
		}
		if(!AchivmentForGC.instance.achivmentList[3].localyAchive && globalScore >= 100 && !sp100){
			AchivmentForGC.instance.reportLocalAchive(3,"ts4");
			sp100 = true;
		}
		if(!AchivmentForGC.instance.achivmentList[4].localyAchive && globalRedScore > 0 && globalBlueScore > 0 && globalGreenScore > 0){
			// Needs a positive global total in all three colors.
			AchivmentForGC.instance.reportLocalAchive(4,"ts5");
		}
		
		if(!AchivmentForGC.instance.achivmentList[19].localyAchive && playerLevel >= 1){
			AchivmentForGC.instance.reportLocalAchive(19,"ts20");
		}
		if(!AchivmentForGC.instance.achivmentList[20].localyAchive && playerLevel >= 2){
			AchivmentForGC.instance.reportLocalAchive(20,"st21");
		}
		if(!AchivmentForGC.instance.achivmentList[21].localyAchive && playerLevel >= 3){
			AchivmentForGC.instance.reportLocalAchive(21,"ts22");
		}
		if(!AchivmentForGC.instance.achivmentList[22].localyAchive && playerLevel >= 4){
			AchivmentForGC.instance.reportLocalAchive(22,"ts23");
		}
		
	}
	
	public void SetPerformanceParameters(){
		//Its slot maschine - custom parameters:
		if(mainMenu){
			character.maxSpeed = 5f;
			character.acceleration = 5f;
			character.brakes = 5f;
			character.turningSpeed = 6;
		}else if(slotsMenu){
			character.maxSpeed = 20f;
			character.acceleration = 15f;
			character.brakes = 30f;
			character.turningSpeed = 6;
		}else{
			int level = _subLevel;
			if(level > 60) level = 60;
			
			int levelR = geneRedCount;
			if(levelR > 60) levelR = 60;
			
			int levelG = geneGreenCount;
			if(levelG > 60) levelG = 60;
			
			int levelB = geneBlueCount;
			if(levelB > 60) levelB = 60;
			
			
			// Each stat interpolates linearly over 0-60 between its min and max: sublevel 30 gives
			// maxSpeed 6.375+4.125/2=8.4375, 30 green genes give a cooldown of 0.5, and 60 blue
			// genes give a turning speed of 8.
			character.maxSpeed = (((developmentMaxSpeedMax-developmentMaxSpeedMin)/60.0f*level)+developmentMaxSpeedMin);
			character.acceleration = (((developmentAccelerationMax-developmentAccelerationMin)/60.0f*levelR)+developmentAccelerationMin);
			character.turningSpeed = (((developmentAgilityMax-developmentAgilityMin)/60.0f*levelB)+developmentAgilityMin);
			eatCooldownDuration = (((developmentOmnomnomMax-developmentOmnomnomMin)/60.0f*levelG)+developmentOmnomnomMin);
			// Scene 5 gets stronger brakes.
			if(Application.loadedLevel==5){
				character.brakes = 10;	
			}else{
				character.brakes = 5;
			}
			if(color == 2){
				// A green character always gets the shortest cooldown, 0.2.
				eatCooldownDuration = developmentOmnomnomMax;
			}
		}
	}
	
	private void SetWings(){
		int wr = -1;
		int wg = -1;
		int wb = -1;
		// Tail, head and middle wings appear from sublevels 5, 10 and 15, move to tier 1 at 25, 30
		// and 35, and all reach tier 2 at 45; sublevel 30 gives tail tier 1, head tier 0 and no
		// middle wings.
		if(_subLevel < 5) wr = -1;
		else if(_subLevel < 25) wr = 0;
		else if(_subLevel < 45) wr = 1;
		else wr = 2;
		
		if(_subLevel < 10) wg = -1;
		else if(_subLevel < 30) wg = 0;
		else if(_subLevel < 45) wg = 1;
		else wg = 2;
		
		if(_subLevel < 15) wb = -1;
		else if(_subLevel < 35) wb = 0;
		else if(_subLevel < 45) wb = 1;
		else wb = 2;
		
		GameObject[] tW ;
		GameObject[] hW ;
		GameObject[] mW ;
		
		// Colors outside 0 to 2 fall back to the blue sets.
		switch(color){
			case 0:
			tW = tailWingsB;
			hW = headWingsB;
			mW = middleWingsB;
			break;
			case 1:
			tW = tailWingsR;
			hW = headWingsR;
			mW = middleWingsR;
			break;
			case 2:
			tW = tailWingsG;
			hW = headWingsG;
			mW = middleWingsG;
			break;
			default:
			tW = tailWingsB;
			hW = headWingsB;
			mW = middleWingsB;
			break;
		}
		
		if(wr >= 0){
			// Any existing wings in a slot are destroyed before the new tier is parented to the
			// character tail; _wAdjuster ends up on the last wings created.
			if(parentChain.tailWings) Destroy(parentChain.tailWings.gameObject);
			GameObject tmp = Instantiate(tW[wr]) as GameObject;
			tmp.transform.parent = characterTail;
			parentChain.tailWings = tmp.transform;
			_wAdjuster = tmp.GetComponent<WingsAdjuster>();
		}
		
		if(wg >= 0){
			if(parentChain.headWings) Destroy(parentChain.headWings.gameObject);
			GameObject tmp = Instantiate(hW[wg]) as GameObject;
			tmp.transform.parent = characterTail;
			parentChain.headWings = tmp.transform;
			_wAdjuster = tmp.GetComponent<WingsAdjuster>();
		}
		
		if(wb >= 0){
			if(parentChain.middleWings) Destroy(parentChain.middleWings.gameObject);
			GameObject tmp = Instantiate(mW[wb]) as GameObject;
			tmp.transform.parent = characterTail;
			parentChain.middleWings = tmp.transform;
			_wAdjuster = tmp.GetComponent<WingsAdjuster>();
		}
		
	}
	
	private void CreateSegment(){
		int firstBold = 0;
		
		GameObject[] head;
		GameObject[] boldSegment;
		GameObject[] segment;

		switch(color){
			case 0:
			head = levelHeadB;
			boldSegment = levelBoldSegmentB;
			segment = levelSegmentB;
			break;
			case 1:
			head = levelHeadR;
			boldSegment = levelBoldSegmentR;
			segment = levelSegmentR;
			break;
			case 2:
			head = levelHeadG;
			boldSegment = levelBoldSegmentG;
			segment = levelSegmentG;
			break;
			default:
			head = levelHeadB;
			boldSegment = levelBoldSegmentB;
			segment = levelSegmentB;
			break;
		}

		foreach(ChainElement chain in parentChain.chainElements){
			// Tail 0 takes the head model for the current player level, keeping the old model's
			// scale and name.
			if(chain.name == "Tail 0"){
				GameObject oldHead = chain.transform.FindChild("headLR").gameObject;
				GameObject newHead = Instantiate(head[playerLevel-1],chain.transform.position, chain.transform.rotation) as GameObject;
				newHead.transform.parent = chain.transform;
				newHead.name = "headLR";
				
				headAnimation = newHead;
				newHead.transform.localScale = oldHead.transform.localScale;
				
				DestroyObject(oldHead);
			}else{
				GameObject oldSegment = chain.transform.FindChild("segment").gameObject;
				// Elements whose position in the list is at most boldSegments get the bold model,
				// and Tail 0 counts as a position; with boldSegments 2, positions 0 to 2 are bold.
				GameObject newSegment = Instantiate((firstBold>boldSegments)?segment[playerLevel-1]:boldSegment[playerLevel-1],chain.transform.position, chain.transform.rotation) as GameObject;
				newSegment.transform.parent = chain.transform;
				newSegment.name = "segment";
				
				newSegment.transform.localScale = oldSegment.transform.localScale;
				newSegment.transform.rotation = oldSegment.transform.rotation;
				
				DestroyObject(oldSegment);
			}
			firstBold++;
		}
	}
	
	private void SetRedColor(){
		// Each color setter stores the color first, because SetWings and CreateSegment pick their
		// prefab sets from it.
		color = 1;
		SetWings();
		CreateSegment();
	}
	
	private void SetGreenColor(){
		color = 2;
		SetWings();
		CreateSegment();
	}
	
	private void SetBlueColor(){
		color = 0;
		SetWings();
		CreateSegment();
	}
}
