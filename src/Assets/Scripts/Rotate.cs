using UnityEngine;

public class Rotate : MonoBehaviour {
	
	public int direction; // 1 dereita, -1 esquerda e 0 parada
	
	// Update is called once per frame
	void Update () {
		// Unha volta por segundo, no sentido das agullas do reloxo cando vai á dereita
		transform.Rotate(0, 0, -direction*360*Time.deltaTime);
	}
}
