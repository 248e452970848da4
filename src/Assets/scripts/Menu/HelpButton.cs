/*
 * When clicked, shows its help GUI; with no help GUI assigned, it deactivates itself at start.
 */
using UnityEngine;

public class HelpButton : ContinousButton {

	public GameObject helpGui;

	public override void Start() {
		if(!helpGui) deactivate();
		base.Start();
	}


	public override void onClick () {
		if(helpGui)
			helpGui.SetActiveRecursively(true);
		base.onClick ();
	}

}
