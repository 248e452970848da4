/*
 * At start, keeps this object and its children active only while no language has been saved.
 */
using UnityEngine;

public class CheckIfLangIsSet : MonoBehaviour {

	void Start () {
		gameObject.SetActiveRecursively(!Saver.IsLangSet());
	}

}
