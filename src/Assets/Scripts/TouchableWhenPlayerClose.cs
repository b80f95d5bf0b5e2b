/*
 * Puts this object on layer 0 while the player is inside its trigger and back on layer 2, Unity's
 * Ignore Raycast layer, after the player leaves.
 */
using UnityEngine;

public class TouchableWhenPlayerClose : MonoBehaviour {
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			gameObject.layer = 0;
		}
	}
	
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag == "Player"){
			gameObject.layer = 2;
		}
	}
}
