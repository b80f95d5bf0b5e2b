/*
 * Pigeon that idles with an occasional random animation and sound, and walks along x toward a
 * target once SeekFood is called. It switches to eating when close enough. Exe passes clicks to
 * the parent Events, and Reset returns it to idle.
 */
using UnityEngine;
using System.Collections;

public class Pidgeon : MonoBehaviour {

	public bool facingRight;
	public float speed;
	
	public bool seeking;
	
	public float positionOffset;
	
	public GameObject target;
	
	private float randomAnimationTimer;
	
	private bool eating;
	
	// Use this for initialization
	void Start () {
		ChangeAnimation(0,!facingRight);
		randomAnimationTimer = Time.time + Random.Range(3f,15f);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(seeking) {
			
			// Eating starts only within 2 units of the target and once the target's child
			// Animation has stopped playing; until then the x comparison below keeps steering it.
			if(Vector3.Distance(transform.position, target.transform.position)<2f && !target.GetComponentInChildren<Animation>().isPlaying) { 
				seeking = false;
				eating = true;
				ChangeAnimation(2,!facingRight);
			} else if(transform.position.x - target.transform.position.x<0) { 
				facingRight = true;
				transform.Translate(Vector3.right*speed*Time.deltaTime);
				ChangeAnimation(1,!facingRight);
			
			} else {
				facingRight = false;
				transform.Translate(-Vector3.right*speed*Time.deltaTime);
				ChangeAnimation(1,!facingRight);
			
			}
		
		} else if(randomAnimationTimer<Time.time) {
			audio.Play();
			ChangeAnimation(3,!facingRight);
			StartCoroutine(BackToPreviousAnimation());
			randomAnimationTimer = Time.time + Random.Range(3f,9f);
		
		}
	}
	
	IEnumerator BackToPreviousAnimation() {
		yield return new WaitForSeconds(1);
		if(eating) {
			ChangeAnimation(2,!facingRight);
		} else {
			ChangeAnimation(0,!facingRight);
		}
	}
	
	public void Exe() {
		transform.parent.GetComponent<Events>().Exe();
	}
	
	public void SeekFood() {
		seeking = true;
		ChangeAnimation(1,!facingRight);
	}
	
	public void Reset() {
		seeking = false;
		eating = false;
		ChangeAnimation(0,!facingRight);
	}
	
	/// <summary>
	/// Maps an animation id to its sprite-sheet row, start column, frame count and fps; an unlisted
	/// id yields length 0 at 12 fps.
	/// </summary>
	public void ChangeAnimation(int anim, bool inverted) {
		
		AnimatedTextureExtendedUV anims = gameObject.GetComponent<AnimatedTextureExtendedUV>();
		
		anims.inverse = inverted;
		
		int startRow=0;
		int startCol=0;
		int length=0;
		int fps = 12;
		
		switch(anim) {
			
			case 0:
				startRow=0; startCol=0; length=1;
				break;
				
			case 1:
				startRow=3; startCol=0; length=8;
				break;
			
			case 2:
				startRow=0; startCol=0; length=8;
				break;
			
			case 3:
				startRow=1; startCol=0; length=16; fps=16;
				break;
			
		}
		
		anims.UpdateValues(startRow, startCol, length, fps, anim);
		
	}
}
