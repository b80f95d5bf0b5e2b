/*
 * Moves any collider entering this trigger back to the cloud spawner's x position, keeping its y
 * and z.
 */
using UnityEngine;

public class CloudRespawner : MonoBehaviour {
	
	public GameObject cloudSpawner;
	
	void OnTriggerEnter(Collider col){
		Vector3 np = col.gameObject.transform.position;
		np.x = cloudSpawner.transform.position.x;
		col.gameObject.transform.position = np;
	}
		
}
