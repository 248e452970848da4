/*
 * Each frame, keeps this object's z at the parent's z minus offset and leaves x and y unchanged.
 */
using UnityEngine;

public class BgFXzPos : MonoBehaviour {
	public GameObject parent;
	public float offset;

	void Update () {
		Vector3 pos = transform.position;
		pos.z = parent.transform.position.z - offset;
		transform.position = pos;
	}
}
