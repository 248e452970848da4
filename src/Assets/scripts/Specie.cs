using UnityEngine;

public class Specie : PhysicsObject {

	public int redS;
	public int greenS;
	public int blueS;
	public int whiteS;
	public int minLevel = 0;
	public Specie[] eatFirst = new Specie[0];

	protected override void Start () {
		base.Start();
	}

	void Update () {
		updatePhysics();
	}

	public virtual void Kill() {
		
		if(LevelSpecieCounter.instance != null) {
			
			if(tag == "Green") LevelSpecieCounter.instance.green --;
			else if(tag == "Red") LevelSpecieCounter.instance.red --;
			else if(tag == "Blue") LevelSpecieCounter.instance.blue --;
			
		}
		
		Destroy(gameObject);
	}

}
