using UnityEngine;

public class GfxCursorRot : MonoBehaviour {

	public float Speed;
	private Transform tr;
	private Vector3 axis;
	
	// Use this for initialization
	void Start () {
		axis = Vector3.back;
		tr = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by deltaTime, so Speed is a per-second rate about the local back axis.
		tr.RotateAroundLocal(axis, Time.deltaTime * Speed);
	}
}
