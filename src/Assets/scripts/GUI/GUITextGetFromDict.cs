/*
 * At start, replaces the GUIText's text with its Dict lookup.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class GUITextGetFromDict : MonoBehaviour {
	
	void Start () {
		guiText.text = Dict.GetFromDictionary(guiText.text);
	}
}
