/*
 * Trigger zone that forces a rider off the motorbike and then pushes the freed bike sideways by
 * motorbikeOffset along x.
 */
using UnityEngine;

public class MotorbikeDismounter : MonoBehaviour {
	
	[HideInInspector]
	public float motorbikeOffset;
	
	void OnTriggerEnter(Collider col) {
		if(col.tag == "Motorbike") {
		
			if(col.GetComponent<Motorbike>().mounted==true) {
			
				col.GetComponent<Motorbike>().Dismount();
			
				Vector3 pos = col.transform.position;
				pos.x += this.motorbikeOffset;
			
				col.transform.position = pos;
			
			}
		
		}
		
	}
	
}
