/*
 * Shows a pulsing icon and message for timeToLive seconds after SetInfo, then fades them out; the
 * static instance lets other code call it.
 */
using UnityEngine;

public class InfoBox : MonoBehaviour {

	public static InfoBox instance;
		
	private GUIText infoText;
	private GUITexture infoIco;
	
	private bool isVisible = false;
	
	private float countTime = 0;
	public float timeToLive = 10;
	
	void Start () {
		instance = GameObject.FindObjectOfType(typeof(InfoBox)) as InfoBox;
		
		infoIco = guiTexture;
		infoText = guiText;
		
		Color clr = infoText.material.color;
		Color iclr = infoIco.color;
		clr.a = iclr.a = 0.0f;
		infoIco.color = iclr;
		infoText.material.color = clr;
	}
	
	void Update () {
	
		if(isVisible) {
			Color clr = infoText.material.color;
			Color iclr = infoIco.color;
			// While time remains, alpha ping-pongs between 0 and 1 on a two-second cycle.
			if(timeToLive >= countTime) {
				float alpha = Mathf.PingPong(Time.time, 1);
				clr.a = alpha;
				iclr.a = alpha;
				infoIco.color = iclr;
				infoText.material.color = clr;
	
				countTime += Time.deltaTime;
			} else {
				// After that, alpha falls 0.1 per frame from wherever the pulse left it and snaps
				// to 0 at or below 0.1, resetting for the next SetInfo.
				iclr.a -= 0.1f;
				clr.a -= 0.1f;
				if(clr.a <= 0.1f) {
					iclr.a = 0;
					clr.a = 0;
					countTime = 0;
					isVisible = false;
				}
				infoIco.color = iclr;
				infoText.material.color = clr;
			}
		}
	}
	
	public void SetInfo(string txt, Texture ico) {
		// Ignored during tutorial levels; a null icon or empty text keeps the previous one.
		if(LevelInformation.instance && LevelInformation.instance.tutorial) {
			return;
		}
		
		if(ico != null) {
			infoIco.texture = ico;
		}
		if(txt != null && txt != string.Empty) {
			infoText.text = txt;
		}
		
		isVisible = true;
	}
}
