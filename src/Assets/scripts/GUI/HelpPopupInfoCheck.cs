/*
 * At start, shows or hides this object from the saved help-popup setting.
 */
using UnityEngine;


public class HelpPopupInfoCheck : MonoBehaviour {
	void Start () {
		gameObject.SetActiveRecursively(Saver.instance.GetHelpPopup());
	}
}
