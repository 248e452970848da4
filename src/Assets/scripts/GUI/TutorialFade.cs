using UnityEngine;

public class TutorialFade : MonoBehaviour {
	
	public float fadeSpeed = 2.0f;
	private float alpha;
	private float direction;
	
	public void FadeIn() {
		gameObject.SetActiveRecursively(true);
		direction = 1;
	}
	
	public void FadeOut() {
		direction = -1;
	}
	
	void Update () {
		if (direction == 0) {
			return;
		}
		alpha = Mathf.Clamp01(alpha + direction * fadeSpeed * Time.deltaTime);
		foreach (GUITexture t in GetComponentsInChildren<GUITexture>()) {
			Color c = t.color;
			c.a = alpha * 0.5f;
			t.color = c;
		}
		foreach (Renderer r in GetComponentsInChildren<Renderer>()) {
			Color c = r.material.color;
			c.a = alpha;
			r.material.color = c;
		}
		if (alpha == 0 && direction < 0) {
			gameObject.SetActiveRecursively(false);
		}
		if (alpha == 0 || alpha == 1) {
			direction = 0;
		}
	}
}
