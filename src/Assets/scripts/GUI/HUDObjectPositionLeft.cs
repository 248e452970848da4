/*
 * Scales the GUITexture's pixel inset at start by screen height over 768, truncating each value,
 * so a 100-pixel-wide inset becomes 150 on a 1152-pixel-tall screen.
 */
using UnityEngine;

[RequireComponent (typeof (GUITexture))]
public class HUDObjectPositionLeft : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Rect fixedInset = guiTexture.pixelInset;
		
		float factor = Screen.height / 768.0f;
		
		fixedInset.y = (int)(guiTexture.pixelInset.y * factor);
		fixedInset.height = (int)(guiTexture.pixelInset.height * factor);
		
		fixedInset.x = (int)(guiTexture.pixelInset.x * factor);
		fixedInset.width = (int)(guiTexture.pixelInset.width * factor);
		
		guiTexture.pixelInset = fixedInset;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
