/*
 * Cross-fades a GUIText between three fixed slot-menu hints. Start picks the tutorial hint unless
 * some non-tutorial HexagonButton can be played. SetText queues a message in nextName, and Update
 * fades the text out, swaps it, then fades it back in.
 */
using UnityEngine;

public class HintTextSlotMenu : MonoBehaviour {
	private static string[] hints = new string[] {
		"Choose the highlighted hexagon to start the tutorial",
		"Choose one of the hexagons to select level",
		"Level is locked. Please select other hexagon."
	};
	
	
	float elapsed = 0;
	int currentMessage = 0;
	int currentHint = 0;
	string nextName = string.Empty;
	public bool showHints = true;
	
	// Use this for initialization
	void Start () {
		Color color = guiText.material.color;
		color.a = 0;
		guiText.material.color = color;
		
		currentHint = 0;
		
		var buttons = FindObjectsOfType(typeof(HexagonButton));
		foreach(HexagonButton button in buttons) {
			if(!button.isTutorial && button.CanIPlay()) {
				currentHint = 1;
				break;
			}
		}
		
		SetText(currentHint);
	}
	
	// Update is called once per frame
	void Update () {
		Color color = guiText.material.color;
		
		if(nextName == string.Empty && color.a <= 1) {
			// Alpha moves 0.05 per frame, so a full fade takes about 20 frames.
			color.a += 0.05f;
			guiText.material.color = color;
		}
		
		if(nextName != string.Empty) {
			if(color.a >= 0) {
				color.a -= 0.05f;
				guiText.material.color = color;
			}
		
			if(color.a <= 0) {
				guiText.material.color = color;
				guiText.text = nextName;
				nextName = string.Empty;
			}
		}
		
		// Only the locked-level message (index 2) reverts: after 3 seconds SetText(-1) brings back
		// the hint chosen at start.
		if(currentMessage < 2) {
			return;
		}

		elapsed += Time.deltaTime;
		
		if(elapsed > 3) {
			SetText(-1);
		}
		
	}
	
	public void SetText(int message) {
		elapsed = 0;
		if(message < 0) {
			currentMessage = currentHint;
		} else {
			currentMessage = message;
		}
		nextName = hints[currentMessage];
	}
}
