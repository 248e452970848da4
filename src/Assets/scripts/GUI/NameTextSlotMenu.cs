/*
 * Fades a GUIText and a shadow mesh together to show a profile name or, after 2 hidden seconds
 * with showHints set, the next slot-menu hint. SetText queues text in nextName, and Update fades
 * out, swaps the text and fades back in at 0.05 alpha per frame.
 */
using UnityEngine;

public class NameTextSlotMenu : MonoBehaviour {
	
	private static string[] hints = new string[] {
		"Choose one of the hexagons to create a new profile",
		"Choose one of the hexagons to select existing profile"
	};
	
	float elapsed = 0;
	int currentHint = 0;
	public MeshRenderer shadowRenderer;
	string nextName = string.Empty;
	
	// Invisible
	bool _visible = false;
	// Main menu title
	public bool isMainMenu = false;
	// Init in this moment
	public bool onAwake = false;
	
	public bool showHints = true;
	
	// Use this for initialization
	void Start () {
		Color color = shadowRenderer.material.color;
		color.a = 0;
		shadowRenderer.material.color = color;
		
		// onAwake shows the saved profile name straight away.
		if(onAwake) {
			_visible = true;
			SetText(Saver.instance.GetName());
		}
	}
	
	// Update is called once per frame
	void Update () {
		Color color = guiText.material.color;
		Color color2 = shadowRenderer.material.color;
			
		if(_visible) {
			if(nextName == string.Empty && color2.a <= 1) {
				color.a += 0.05f;
				color2.a = color.a;
				guiText.material.color = color;
				shadowRenderer.material.color = color2;
			}
			
			if(nextName != string.Empty) {
				if(color.a >= 0) {
					color.a -= 0.05f;
					color2.a = color.a;
					guiText.material.color = color;
					shadowRenderer.material.color = color2;
				}
			
				if(color.a <= 0) {
					guiText.material.color = color;
					shadowRenderer.material.color = color2;
					guiText.text = nextName;
					nextName = string.Empty;
				}
			}
		} else {
			// When hidden, alpha falls 0.05 per frame until the shadow reaches 0, then both stay
			// pinned at 0.
			if(color2.a > 0) {
				color.a -= 0.05f;
			} else {
				color.a = 0;
			}
			color2.a = color.a;
			shadowRenderer.material.color = color2;
			guiText.material.color = color;
		}
		
		
		if(_visible || !showHints) {
			elapsed = 0;
		} else {
			elapsed += Time.deltaTime;
			if(elapsed > 2) {
				currentHint = (currentHint + 1) % hints.Length;
				SetText(hints[currentHint]);
			}
		}
	 }
	
	public void UnSetText() {
		_visible = false;
	}
	
	/// <summary>
	/// Main-menu titles turn the name into a greeting, using a PlayerPrefs key named after the text
	/// to tell returning names from new ones and storing that key the first time.
	/// </summary>
	public void SetText(string text) {
		if(_visible) {
			if(!isMainMenu) {
				nextName = text;
			} else {
				if(PlayerPrefs.HasKey(text)) {
					nextName = "Welcome back " + text+ ".";
				} else {
					PlayerPrefs.SetInt(text, 1);
					nextName = "Welcome in The Sparkle Void " + text+ ".";
				}
			}
		} else {
			// When hidden, non-main-menu text is set at once and also queued, so it fades out and
			// back in; main-menu text becomes visible first and then takes the greeting path.
			if(!isMainMenu) {
				guiText.text = text;
			} else {
				_visible = true;
				SetText(text);
				return;
			}
			nextName = text;
			_visible = true;
		}
	}
}
