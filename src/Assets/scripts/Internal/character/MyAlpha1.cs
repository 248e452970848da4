using UnityEngine;

public class MyAlpha1 : MonoBehaviour {
	
	public Color endColor;
	public float speed = 5.0f;
	
	void Update () {
		Color tmpColor = renderer.material.GetColor("_TintColor");
		renderer.material.SetColor("_TintColor", Color.Lerp(tmpColor, endColor, Time.deltaTime * speed));
	}
}
