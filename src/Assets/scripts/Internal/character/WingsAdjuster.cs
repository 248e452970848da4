using UnityEngine;

public class WingsAdjuster : MonoBehaviour {
	
	public void Adjust(){
		if(animation){
			animation.Play();
		}
	}
}
