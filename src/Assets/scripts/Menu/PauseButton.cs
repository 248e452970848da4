/*
 * Pause toggle. Escape or a click flips the checkbox state and copies it into GUIScript's pause
 * flag. Pausing clears any notification. The cursor is the hardware one while paused or hovering,
 * and the particle one otherwise.
 */
using UnityEngine;


[RequireComponent(typeof(GUITexture))]
public class PauseButton : CheckBoxButton
{
		private GUIScript guiScript;
		private GfxCursor gfxCursor;
		
		protected override void Start ()
		{
				// Deactivated whenever a tutorial instance exists; base Start still runs
				// afterward.
				if(TutorialNew.instance)
						this.gameObject.SetActiveRecursively(false);
				base.Start ();
				guiScript = GUIScript.instance;
				gfxCursor = GfxCursor.Instance;
		}


	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape)){
			onClick();
		}
	}
	
		public override void onClick ()
		{
				base.onClick ();
				guiScript.isPaused = state;
				if(guiScript.isPaused && Notification.instance != null)
				{
					Notification.instance.ClearNotification();
				}
		// The cursor follows the new pause state, so resuming returns the particle cursor.
		gfxCursor.SetCursor( guiScript.isPaused? GfxCursor.GfxCursorType.Hardware : GfxCursor.GfxCursorType.Particle);
		}
	
		public override void onEnter (Vector2 pos)
		{
				base.onEnter (pos);
				gfxCursor.SetCursor(GfxCursor.GfxCursorType.Hardware);
		}
		
		public override void OnLeave (Vector2 pos)
		{
				base.OnLeave (pos);
				gfxCursor.SetCursor(GfxCursor.GfxCursorType.Particle);
		}
}
