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
	
	public void ChangeAnimation(int anim, bool inverted) {
		
		AnimatedTextureExtendedUV anims = gameObject.GetComponent<AnimatedTextureExtendedUV>();
		
		anims.inverse = inverted;
		
		int x=0;
		int y=0;
		int z=0;
		int col = 12;
		
		switch(anim) {
			
			case 0:
				x=0; y=0; z=1;
				break;
				
			case 1:
				x=3; y=0; z=8;
				break;
			
			case 2:
				x=0; y=0; z=8;
				break;
			
			case 3:
				x=1; y=0; z=16; col=16;
				break;
			
		}
		
		anims.UpdateValues(x, y, z, col, anim);
		
	}
}
