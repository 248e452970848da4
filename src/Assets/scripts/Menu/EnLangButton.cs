/*
 * English language button that sits at mid-screen height, offset to the left. A touch that begins
 * on it saves English, reloads the dictionary and hides its parent.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(GUITexture))]
public class EnLangButton : MonoBehaviour {

	void Start () {
		Rect pixelInset = this.guiTexture.pixelInset;
		// Centers the inset, then moves it one width left; with screen width 800 and width 100
		// this gives 400-50-100 = 250.
		pixelInset.x = Screen.width/2-pixelInset.width/2-(pixelInset.width);
		pixelInset.y = Screen.height/2;
		this.guiTexture.pixelInset = pixelInset;
	}
	
	void Update () {
		int cnt = Input.touchCount;
		for (int i = 0; i < cnt; i++) {
			if (Input.touches[i].phase!=TouchPhase.Began) continue;
			if (guiTexture.HitTest(Input.touches[i].position)){
				if(Saver.instance) Saver.SetLang("EN");
				Dict.RefreshDict();
				transform.parent.gameObject.SetActiveRecursively(false);
			}
		}



	}
}
