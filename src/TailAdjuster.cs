using UnityEngine;

public class TailAdjuster : MonoBehaviour 
{
	public float tailEndScale = 0.1f;

	public void Adjust()
	{
		ChainElement[] elements = GetComponent<Chain>().chainElements;
		for(int i = 1; i < elements.Length; i++)
		{
			float scale = Mathf.Lerp(1.0f, tailEndScale, i / (float)(elements.Length - 1));
			elements[i].transform.localScale = new Vector3(scale, scale, scale);
		}
	}
}
