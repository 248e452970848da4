/*
 * Base for GUITexture-backed HUD elements; GUIScriptSlots hit-tests them and calls these empty
 * touch hooks, which subclasses override.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class HUDObject : MonoBehaviour {
	
	public bool useHover = false;
	
	void Start () {
	}
	
	void Update () {
	
	}
	
	public virtual void onTouchDown() {
		
	}
	
	public virtual void onTouchUp() {
		
	}
	
	public virtual void onClick() {
		
	}
	
	public virtual void onMove(Vector2 position) {
		
	}
	
	public virtual void onEnter(Vector2 pos) {
	}
	
	public virtual void OnLeave(Vector2 pos) {
		
	}
}
