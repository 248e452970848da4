/*
 * Clears saved data and character state, targets the main menu and loads the LOADER scene
 * directly, without the base click or the fade.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class ResetButton : ContinousButton {


	public override void Start () {
		base.Start ();
	}

	public override void onClick ()
	{
		Head.instance.ResetData();
		Character.instance.Reset();
		LevelToLoadContainer.instance.level = "MainMenu";
		Application.LoadLevel("LOADER");

	}
}
