using UnityEngine;

public class SpawnManager : MonoBehaviour {

	public static SpawnManager instance;
	public GameObject redPrefab;
	public GameObject greenPrefab;
	public GameObject bluePrefab;

	void Awake () {
		instance = this;
	}

	public GameObject[] GetSpecies(SpecieColor color, int count, Vector3 position) {
		
		GameObject prefab = bluePrefab;
		if(color == SpecieColor.Red) prefab = redPrefab;
		else if(color == SpecieColor.Green) prefab = greenPrefab;
		if(prefab == null)
			return null;
		
		GameObject[] species = new GameObject[count];
		for(int i = 0; i < count; i++)
			species[i] = Instantiate(prefab, position, Quaternion.identity) as GameObject;
		return species;
	}

}
