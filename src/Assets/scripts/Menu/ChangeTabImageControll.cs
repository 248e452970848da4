/*
 * On each enable, reads the saved control setting and puts the accelerometer or finger texture on
 * the tab button, both as its stored image and its shown texture.
 */
using UnityEngine;

public class ChangeTabImageControll : MonoBehaviour {

	public TabButton tabButton;
	public Texture2D acc, finger;

	void OnEnable(){
		if(Saver.instance.GetAccelerometer()){
			tabButton.image = acc;
			tabButton.texture.texture = acc;
		}else{
			tabButton.image = finger;
			tabButton.texture.texture = finger;
		}
	}

}
