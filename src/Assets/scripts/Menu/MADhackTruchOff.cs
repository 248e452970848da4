/*
 * Each frame, shows its GUI texture only while the slot menu's check value is nonzero, which slot
 * selection sets to 1 and unselection sets to 0.
 */
using UnityEngine;

public class MADhackTruchOff : MonoBehaviour {

	GUITexture texture;

	void Start () {
		texture = guiTexture;
	}
	
	void Update () {
		if(GUIScriptSlots.instance.check == 0) texture.enabled = false;
		else texture.enabled = true;
	}
}
