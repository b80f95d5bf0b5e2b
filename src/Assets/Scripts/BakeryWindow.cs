/*
 * Forwards an Exe call to the Events component on the parent object.
 */
using UnityEngine;

public class BakeryWindow : MonoBehaviour {
	
	void Exe(){
		transform.parent.GetComponent<Events>().Exe();
	}
}
