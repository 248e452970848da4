using UnityEngine;

public class LevelSpecieCounter : MonoBehaviour {

	public static LevelSpecieCounter instance;
	public int level;
	public int red, green, blue;
	public int all_red, all_green, all_blue;
	private bool completed = false;

	void Awake () {
		instance = this;
		all_red = red = GameObject.FindGameObjectsWithTag("Red").Length;
		all_green = green = GameObject.FindGameObjectsWithTag("Green").Length;
		all_blue = blue = GameObject.FindGameObjectsWithTag("Blue").Length;
	}

	void Update () {
		
		if(completed || all_red + all_green + all_blue == 0 || red > 0 || green > 0 || blue > 0)
			return;
		
		completed = true;
		Head.instance.completedLevel.LevelComplete(level);
		ZeroSpeciesMenuInstance.instance.SetActiveRecursively(true);
		if(GUIScript.instance != null)
			GUIScript.instance.isPaused = true;
	}

}
