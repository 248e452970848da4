/*
 * Returns to the main menu. It shows the loader, saves data, deactivates every Activator's object,
 * restores time scale and starts the fade load; the hardware cursor shows while hovering.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class QuitButton : ContinousButton {
	public GameObject loader;
	public bool scale;

	public override void onClick ()
	{
		if(loader)
			loader.SetActiveRecursively(true);
		Head.instance.SaveData();
		Activator[] acts = FindObjectsOfType(typeof(Activator)) as Activator[];
		foreach(Activator act in acts){
			act.gameObject.active = false;
		}
		LevelToLoadContainer.instance.level = "MainMenu";
		// Restores normal time so the fade and the next scene do not run at the current scale.
		Time.timeScale = 1;
		StartCoroutine(MADwhiteFade.Instance.loadWithFadeIn());		
	}

	public override void onEnter (Vector2 pos)
	{
		base.onEnter (pos);
		GfxCursor.Instance.SetCursor(GfxCursor.GfxCursorType.Hardware);
	}

	public override void OnLeave (Vector2 pos)
	{
		base.OnLeave (pos);
		GfxCursor.Instance.SetCursor(GfxCursor.GfxCursorType.Particle);
	}
}
