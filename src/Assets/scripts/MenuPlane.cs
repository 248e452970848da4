/*
 * Sways the object by setting its rotation each frame to Euler angles made of cosine, cosine and
 * sine waves of the time since the level loaded.
 */
using UnityEngine;
 
public class MenuPlane : MonoBehaviour
{
	public float speed = 0.2f;
	public float rotationXpower = 5;
	public float rotationYpower = 5;
	public float rotationZpower = 10;
	
	void Start() {
		
	}

	void Update () {
	
		Vector3 p = new Vector3(rotationXpower * Mathf.Cos(Time.timeSinceLevelLoad * speed), rotationYpower * Mathf.Cos(Time.timeSinceLevelLoad * speed), rotationZpower * Mathf.Sin(Time.timeSinceLevelLoad * speed));
		transform.rotation = Quaternion.Euler(p);

	}
	
	
}
