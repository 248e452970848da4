/*
 * Keeps this object wrapped around the character's horizontal position. In LateUpdate it sits at z
 * = radius with x matching the character and turns about y by x / radius radians. While Character
 * dives deeper it stays frozen, and while Character returns it eases from the x saved before the
 * dive toward the character's current x. Once prepareToDie is set, it turns instead to the nearest
 * of 90° or 270°, holds the character's z at bloodBellyCenter's z, and then removes this
 * component.
 */
using UnityEngine;

public class Cylinder : MonoBehaviour {
	private Transform characterTransform;
	public float radius = 20.0f;
	void Start(){
		characterTransform = Character.instance.transform;
	}
	
	public Transform bloodBellyCenter;
	[HideInInspector]
	public bool prepareToDie = false;
	[HideInInspector]
	public float lastCharacterXPos = 0.0f;
	private float finalRotationSpeed = 10.0f;
	void LateUpdate(){
		if(prepareToDie){
			// eulerAngles.y is reported in 0–360, so the four ranges turn toward whichever of 90
			// or 270 is nearest. When a step overshoots, the Rotate by (target − ang) lands
			// exactly on it, and Destroy(this) removes only this component.
			float ang = transform.rotation.eulerAngles.y;
			
				if(ang >= 0 && ang <= 90){
					transform.Rotate(new Vector3(0.0f, Time.deltaTime * finalRotationSpeed, 0.0f), Space.Self);
					ang = transform.rotation.eulerAngles.y;
					if(ang >= 90.0f){
						transform.Rotate(new Vector3(0.0f,(90.0f - ang), 0.0f));
						Destroy(this);
						return;
					}
				}else if(ang >= 90 && ang <= 180){
					transform.Rotate(new Vector3(0.0f, -Time.deltaTime * finalRotationSpeed, 0.0f), Space.Self);
					ang = transform.rotation.eulerAngles.y;
					if(ang <= 90.0f){
						transform.Rotate(new Vector3(0.0f,(90.0f - ang), 0.0f));
						Destroy(this);
						return;
					}
				}else if(ang >= 180 && ang <= 270){
					transform.Rotate(new Vector3(0.0f, Time.deltaTime * finalRotationSpeed, 0.0f), Space.Self);
					ang = transform.rotation.eulerAngles.y;
					if(ang >= 270.0f){
						transform.Rotate(new Vector3(0.0f,(270.0f - ang), 0.0f));
						Destroy(this);
						return;
					}
				}else if(ang >= 270 && ang <= 360){
					transform.Rotate(new Vector3(0.0f, -Time.deltaTime * finalRotationSpeed, 0.0f), Space.Self);
					ang = transform.rotation.eulerAngles.y;
					if(ang <= 270.0f){
						transform.Rotate(new Vector3(0.0f,(270.0f - ang), 0.0f));
						Destroy(this);
						return;
					}
				}
			
			Vector3 pos = characterTransform.position;
			pos.z = bloodBellyCenter.position.z;
			characterTransform.position = pos;
			return; 
		}
		// Frozen during a deeper dive, so the cylinder holds the position the character left from.
		if(Character.instance.getGoDeep > 0.0f)
			return;
		if(Character.instance.getGoShallow > 0.0f)
		{ //GoShallow
			float gs = Character.instance.getGoShallow;
			float focus = Character.instance.getGoDeepDeepness;
			// Blends by the fraction of the return already done: with goDeepDeepness 3,
			// getGoShallow 1.5, saved x 0 and character x 10, useFocus is 5.
			float useFocus = (gs / focus) * (characterTransform.position.x - lastCharacterXPos) + lastCharacterXPos;
			Vector3 pos = transform.position;
			pos.x = useFocus;
			pos.z = radius;
			transform.position = pos;
			transform.rotation = Quaternion.Euler(0.0f,useFocus / radius * Mathf.Rad2Deg,0.0f);
		}
		else
		{ // Normal
			Vector3 pos = transform.position;
			pos.x = characterTransform.position.x;
			pos.z = radius;
			transform.position = pos;
			// x / radius is the arc angle in radians: radius 20 and x 10 give 0.5 rad, about
			// 28.6°.
			transform.rotation = Quaternion.Euler(0.0f,characterTransform.position.x / radius * Mathf.Rad2Deg,0.0f);
			lastCharacterXPos = characterTransform.position.x;
		}
	}
}
