using UnityEngine;

/// <summary>
/// Runs in edit mode too, so this fixed text also shows in the editor.
/// </summary>
[ExecuteInEditMode]
public class MenuStats : MonoBehaviour {

	// Use this for initialization
	void Start () {
		guiText.text = "Color: Green\nLevel: 60";
	}
}
