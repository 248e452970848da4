using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUITexture))]
public class BigFlash : MonoBehaviour 
{
	public float fadeInSpeed = 4.0f;
	public float fadedSpeed = 2.0f;
	public float fadeOutSpeed = 1.0f;

	void Start () 
	{
		SetAlpha(0);
	}

	public void DoFlash()
	{
		StartCoroutine(Flash());
	}

	private IEnumerator Flash()
	{
		for(float a = 0; a < 1; a += Time.deltaTime * fadeInSpeed)
		{
			SetAlpha(a);
			yield return null;
		}
		SetAlpha(1);
		yield return new WaitForSeconds(1 / fadedSpeed);
		for(float a = 1; a > 0; a -= Time.deltaTime * fadeOutSpeed)
		{
			SetAlpha(a);
			yield return null;
		}
		SetAlpha(0);
	}

	private void SetAlpha(float a)
	{
		Color color = Color.white;
		color.a = a;
		guiTexture.color = color;
	}
}
