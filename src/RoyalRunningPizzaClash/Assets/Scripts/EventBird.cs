/*
 * Drives the bird event: EventExe makes the bird pose with sound, and UpgradeEvent at stage 3
 * sends a second bird flying, poses the first silently and plays the nest's audio, while other
 * stages put the bird back at its starting position. Every stage is passed on to the Nest.
 */
using UnityEngine;

public class EventBird : MonoBehaviour {
	
	public GameObject bird;
	public GameObject bird2;
	
	Vector3 birdOriginalPos;
	
	void Start () {
		birdOriginalPos = bird.transform.position;
	}
	
	void EventExe(){
		bird.GetComponent<Bird>().Pose(true);
		
	}
	
	
	void UpgradeEvent(int state){
		
		if(state==3){
			bird2.GetComponent<Bird>().Fly();
			bird.GetComponent<Bird>().Pose(false);
			
			//Work on audio
			transform.FindChild("Nest").audio.Play();
		}else{
			bird.transform.position = birdOriginalPos;
		}
		
		transform.GetComponentInChildren<Nest>().UpgradeNest(state);
	}
}
