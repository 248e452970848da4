using UnityEngine;

public class LevelInformation : MonoBehaviour {

	public static LevelInformation instance;
	public bool slotMenu;
	public bool mainMenu;
	public bool tutorial;
	public int tutorialDesiredLevel = 1;
	public int levelsDeep = 3;

	void Awake () {
		instance = this;
	}

}
