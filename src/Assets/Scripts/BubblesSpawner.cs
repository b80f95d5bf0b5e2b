/*
 * Reuses a fixed pool of bubble objects in turn: every spawnFreq seconds the next one moves to
 * this position, restarts its 8-cell animation and is shown, then hidden a second later.
 */
using UnityEngine;
using System.Collections;

public class BubblesSpawner : MonoBehaviour {

	public float spawnFreq;
	public GameObject[] bubbles;
	
	private float spawnStamp;
	public int index;
	
	void Start () {
		spawnStamp = Time.time + spawnFreq;
	}
	
	void Update () {	
		if(Time.time>spawnStamp){
			Spawn();
		}
	}
	
	void Spawn(){
		int ithBubble = index % bubbles.Length;
		bubbles[ithBubble].transform.position = transform.position;
		// The rounded-up time serves as the state, so spawns that fall in different whole seconds
		// restart the animation at cell 0.
		bubbles[ithBubble].GetComponent<AnimatedTextureExtendedUV>().UpdateValues(0, 0, 8, 8,Mathf.CeilToInt(Time.time));
		bubbles[ithBubble].renderer.enabled = true;
		StartCoroutine(DisableBubble(ithBubble));
		spawnStamp = Time.time + spawnFreq;
		index++;
	}
	
	IEnumerator DisableBubble(int idx){
		yield return new WaitForSeconds(1f);
		bubbles[idx].renderer.enabled = false;
	}
}
