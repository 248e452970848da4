using UnityEngine;

//Mainly used to get the level we've chose to load after load new level
public class LevelToLoadContainer : MonoBehaviour {

	public string level;
	public static LevelToLoadContainer instance;
	
	void Start () {
		// Keeps one instance across scene loads; a later copy destroys its own GameObject at once.
		if(instance != null && instance != this) {
			Destroyer();
		} else {
			instance = GameObject.FindObjectOfType(typeof(LevelToLoadContainer)) as LevelToLoadContainer;
			DontDestroyOnLoad(this);
		}
	}
	
	void Destroyer () {
		DestroyImmediate(gameObject);
	}
}
