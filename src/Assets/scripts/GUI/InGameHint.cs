/*
 * Fades a hint text and its background in after a one-second delay, holds them for five seconds,
 * then fades them out and deactivates both, all in one coroutine started from Start.
 */
using UnityEngine;
using System.Collections;

public class InGameHint : MonoBehaviour {
	public GUITexture inGameHintBG;
	private const float SPEED = 3f;

	GUIText text;
	// Use this for initialization
	void Start () {
		text = guiText;
		
		StartCoroutine(ShowHint());
	}
	
	private IEnumerator ShowHint() {
		Color hintClr = inGameHintBG.color;
		Color textClr = text.material.color;
		
		hintClr.a = 0;
		textClr.a = 0;
		
		inGameHintBG.color = hintClr;
		text.material.color = textClr;
		
		yield return new WaitForSeconds(1);
		
		float val = 0;
		float elapsed = 0;
		bool fading = true;
		
		do {
			yield return null;
			
			// SPEED 3 makes each fade last about a third of a second; elapsed is clamped to 1 on
			// the last step, so the fade ends exactly at its target.
			elapsed += Time.deltaTime * SPEED;
			
			if(elapsed > 1.0f) {
				elapsed = 1.0f;
				fading = false;
			}
			
			val = Mathf.Lerp(0, 1, elapsed);
			
			// The background only reaches half opacity, while the text becomes fully opaque.
			hintClr.a = val * 0.5f;
			textClr.a = val;
			
			inGameHintBG.color = hintClr;
			text.material.color = textClr;
			
		} while(fading);
		
		yield return new WaitForSeconds(5);
		
		val = 0;
		elapsed = 0;
		fading = true;
		
		do {
			yield return null;
			
			elapsed += Time.deltaTime * SPEED;
			
			if(elapsed > 1.0f) {
				elapsed = 1.0f;
				fading = false;
			}
			
			val = Mathf.Lerp(1, 0, elapsed);
			
			hintClr.a = val * 0.5f;
			textClr.a = val;
			
			inGameHintBG.color = hintClr;
			text.material.color = textClr;
			
		} while(fading);
		
		inGameHintBG.gameObject.SetActiveRecursively(false);
		gameObject.SetActiveRecursively(false);
	}
}
