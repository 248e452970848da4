/*
 * Polish language button at mid-screen height, offset to the right. A touch that begins on it
 * saves Polish, reloads the dictionary and hides its parent.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
public class PlLangButton : MonoBehaviour {
	void Start () {
		Rect pixelInset = this.guiTexture.pixelInset;
		// Centers the inset, then moves it one width right; with screen width 800 and width 100
		// this gives 400-50+100 = 450.
		pixelInset.x = Screen.width/2-pixelInset.width/2+(pixelInset.width);
		pixelInset.y = Screen.height/2;
		guiTexture.pixelInset = pixelInset;
	}
	
	void Update () {
		int cnt = Input.touchCount;
		for (int i = 0; i < cnt; i++) {
			if (Input.touches[i].phase!=TouchPhase.Began) continue;
			if (guiTexture.HitTest(Input.touches[i].position)){
				if(Saver.instance) Saver.SetLang("PL");
				Dict.RefreshDict();
				transform.parent.gameObject.SetActiveRecursively(false);
			}
		}
	}
}
