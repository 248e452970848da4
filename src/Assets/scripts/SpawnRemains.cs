/*
 * On start, asks SpawnManager for numberToSpawn creatures of colorToSpawn at this position. Each
 * Specie among them gets a random XY vortex push, with each component between -power and power.
 */
using UnityEngine;

public class SpawnRemains : MonoBehaviour {
	
	public SpecieColor colorToSpawn;
	public float power = 0.2f;
	public int numberToSpawn = 5;

	void Start () {

		if(SpawnManager.instance != null) {
	
			GameObject[] specie = SpawnManager.instance.GetSpecies(colorToSpawn, numberToSpawn, transform.position);

			if(specie != null) {
				foreach(GameObject g in specie) {
					if(g.GetComponent<Specie>() != null) {
						g.GetComponent<Specie>().vortexVel = new Vector3(power * (2 * Random.value - 1), power * (2 * Random.value - 1), 0);
					}
				}
			}

		}

	}
	
}
