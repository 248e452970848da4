/*
 * Places its GUIText's pixel offset at the screen centre once, on Start.
 */
using UnityEngine;

[RequireComponent (typeof(GUIText))]
[ExecuteInEditMode]
public class PosTextInMiddle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Vector2 pos = guiText.pixelOffset;
		
		// Integer division applies, so a 1023-wide screen gives x 511.
		pos.x = Screen.width/2;
		pos.y = Screen.height/2;
		
		guiText.pixelOffset = pos;
	}
}
