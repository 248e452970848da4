using UnityEngine;

//Scene LOADER: loads the level chosen in LevelToLoadContainer
public class LevelLoader : MonoBehaviour {

	void Start () {
		Application.LoadLevel(LevelToLoadContainer.instance.level);
	}
}
