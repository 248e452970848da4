/*
 * Clicking jumps the tutorial to path selection; the hardware cursor shows while hovering and the
 * particle cursor returns on leave.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class KnowButton : ContinousButton {
	


	public override void Start () {
		base.Start ();
	}

	public override void onClick ()
	{
		base.onClick ();
		TutorialNew.instance.JumpToPathSelection();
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
