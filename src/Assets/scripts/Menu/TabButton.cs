/*
 * Tab in a group of three. A click checks this tab, unchecks the two others and shows its image on
 * the shared texture; Update swaps its own texture by state.
 */
using UnityEngine;

public class TabButton : CheckBoxButton {

	public Texture2D image;
	public GUITexture texture;
	
	
	public TabButton tb1;
	public TabButton tb2;

	public override void onClick ()
	{
		base.onClick ();
		if(state){
			if(tb1.state){
				tb1.state = false;
			}
			if(tb2.state){
				tb2.state = false;
			}
			texture.texture = image;
		}
		// Forced on after the base click, so clicking an open tab cannot uncheck it.
		state = true;
	}

	void Update(){

if(!state) guiTexture.texture = standard1;
if(state) guiTexture.texture = standard2;

	}

}
