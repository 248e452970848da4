using UnityEngine;

public class Angle {

	public static float getAngle(Vector2 dir) {
		return Mathf.Atan2(dir.y, dir.x);
	}

}
