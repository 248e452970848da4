/*
 * Shows a 3D cursor object that follows the mouse, alongside or instead of the system cursor.
 * Instance spawns it from the Prefabs/cursor resource on first use and runs Initialize. SetCursor
 * toggles the system cursor and the child renderers from the flags, and LateUpdate keeps the
 * object 5 units along the mouse ray.
 */
using System;
using UnityEngine;

public class GfxCursor : MonoBehaviour
{
	[Flags]
	public enum GfxCursorType { Hardware = 1 << 0, Particle = 1 << 1 }
	
	public Camera cam;
	
	private Renderer[] rens;
	private ParticleSystem particleSystem;
	
	private bool maskParticleCursor;
	
	public static GfxCursor _gfxCursor;
	public static GfxCursor Instance {
		get {
			if (_gfxCursor == null) {
				var go = Instantiate(Resources.Load("Prefabs/cursor", typeof(GameObject))) as GameObject;
				go.name = "Cursor";
				_gfxCursor = go.GetComponent<GfxCursor>();
				_gfxCursor.Initialize();
			}
			return _gfxCursor;
		}
	}
	
	private void Initialize() {
		if (cam == null) {
			cam = Camera.mainCamera;
			if (cam == null) {
				cam = FindObjectOfType(typeof(Camera)) as Camera;
				if (cam == null) {
					Debug.LogWarning("Cannot find camera for gfxCursor, disabling script");
					enabled = false;
					return;
				}
			}
		}
		
		rens = transform.GetComponentsInChildren<Renderer>(true);
		particleSystem = GetComponent<ParticleSystem>();
		// In levels with a build index below 5 the particle cursor is masked, so SetCursor shows
		// the hardware cursor there and hides the renderers for any flags.
		maskParticleCursor = Application.loadedLevel < 5;
		SetCursor(GfxCursorType.Particle);
	}

	public void SetCursor(GfxCursorType cursorType) {
	    // Example, unmasked: Particle alone hides the system cursor and shows the renderers;
	    // Hardware | Particle shows both.
	    var renderHardwareCursor = maskParticleCursor | (
				cursorType & GfxCursorType.Hardware
		) == GfxCursorType.Hardware;
	    
	    Screen.showCursor = renderHardwareCursor;

	    var renderParticleCursor = !maskParticleCursor && (
				cursorType & GfxCursorType.Particle
		) == GfxCursorType.Particle;
	    
	    for (var i = 0; i < rens.Length; ++i) {
	      rens[i].enabled = renderParticleCursor;
	    }
	}

	private void LateUpdate() {
		var mouseRay = cam.ScreenPointToRay(Input.mousePosition);
		transform.position = mouseRay.origin + mouseRay.direction * 5.0f;
	}
}
