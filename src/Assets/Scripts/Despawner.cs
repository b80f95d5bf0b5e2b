/*
 * Destroys any object whose collider enters this trigger.
 */
using UnityEngine;

public class Despawner : MonoBehaviour {
	
	void OnTriggerEnter(Collider col){
		Destroy(col.gameObject);
	}
}
