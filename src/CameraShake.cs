using UnityEngine;

public class CameraShake : MonoBehaviour 
{
	private float shakeAmount;
	private float shakeTime;
	private Vector3 offset;

	public void DoShake(float amount, float duration)
	{
		shakeAmount = amount;
		shakeTime = duration;
	}

	void Update () 
	{
		transform.localPosition -= offset;
		offset = Vector3.zero;
	}

	void LateUpdate () 
	{
		if(shakeTime <= 0)
			return;
		shakeTime -= Time.deltaTime;
		offset = new Vector3(Random.value * 2 - 1, Random.value * 2 - 1, 0) * shakeAmount;
		transform.localPosition += offset;
	}
}
