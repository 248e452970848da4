/*
 * Runs a timed trigger that Run switches on and Update switches off, fading the shared greenEatFX
 * renderer in while it is active and out afterwards; every trigger contact, entering or staying,
 * goes to CollisionFunction.OnCollision.
 */
using UnityEngine;

public class GreenSpecielAbility : MonoBehaviour {
	
	public int level = 0;
	float maxTime = 2.0f;
	float timeCounter = 0;
	
	GameObject greenEatFX;
	MeshRenderer greenEatFXMeshRenderer;
	
	void Start () {
		greenEatFX=GameObject.Find("greenEatFX");
		if(greenEatFX){
			greenEatFXMeshRenderer = greenEatFX.GetComponent<MeshRenderer>();
		}
	}
	
	void Update () {
		if(collider.enabled){
			// The active span grows with level: level 0 gives 2 seconds, level 10 gives
			// 2*(1+0.5)=3 seconds, and level 20 gives 4 seconds.
			if(timeCounter >= maxTime*(1.0f+level/20.0f)){
				timeCounter = 0;
				collider.enabled = false;
			}else{
				timeCounter+=Time.deltaTime;
			}
			if(greenEatFXMeshRenderer){
				Color tmpColor = greenEatFXMeshRenderer.material.GetColor("_TintColor");
				// Alpha rises by one unit per second and is held at 0.5.
				tmpColor.a += Time.deltaTime;
				if(tmpColor.a >= 0.5f){
					tmpColor.a = 0.5f;
				}
				greenEatFXMeshRenderer.material.SetColor("_TintColor",tmpColor);
			}
		}else{
			if(greenEatFXMeshRenderer && greenEatFXMeshRenderer.enabled){
				Color tmpColor = greenEatFXMeshRenderer.material.GetColor("_TintColor");
				// Alpha falls at the same rate, and at zero the renderer is hidden so this branch
				// stops running.
				tmpColor.a -= Time.deltaTime;
				if(tmpColor.a <= 0){
					tmpColor.a = 0;
					greenEatFXMeshRenderer.enabled = false;
				}
				greenEatFXMeshRenderer.material.SetColor("_TintColor",tmpColor);
			}
		}
	}
	
	public void Run(){
		collider.enabled=true;
		if(greenEatFXMeshRenderer && !greenEatFXMeshRenderer.enabled){
			greenEatFXMeshRenderer.enabled = true;
			Color tmpColor = greenEatFXMeshRenderer.material.GetColor("_TintColor");
			tmpColor.a = 0.0f;
			greenEatFXMeshRenderer.material.SetColor("_TintColor",tmpColor);
		}
	}
	
	void OnTriggerEnter(Collider other){
		CollisionFunction.OnCollision(this,other);
	}
	//So scary i'm using this to bypass a player bug that prevent the enemy from shrinking under huge collision
	void OnTriggerStay(Collider other){
		CollisionFunction.OnCollision(this,other);
	}
}
