/*
 * Drives a bird's sprite animation and sounds: Fly starts strip 0 and then mirrors the sprite
 * every two seconds forever, while Pose plays strip 1 and after 1.33 s settles on one still cell.
 */
using UnityEngine;
using System.Collections;

public class Bird : MonoBehaviour {
	
	public AudioSource[] audios;
	
	AnimatedTextureExtendedUV anim;
	
	void Start () {
		anim = gameObject.GetComponent<AnimatedTextureExtendedUV>();
		audios = GetComponents<AudioSource>();
	}
	
	public void Fly(){
		audios[0].Play();
		animation.Play();
		anim.UpdateValues(0,0,16,16,0);
		StartCoroutine(FlyBack());
	}
	
	public void Pose(bool sound){
		if(sound){
			audios[0].Play();
			audios[1].Play();
		}
		animation.Play();
		anim.UpdateValues(1,0,16,16,1);
		StartCoroutine(StopAnim());
	}
	
	IEnumerator StopAnim(){
		yield return new WaitForSeconds(1.33f);
		// A one-cell strip at row 2, column 7 holds the final frame; the new state 2 makes the
		// animator restart its counter.
		anim.UpdateValues(2,7,1,1,2);
		audios[1].Stop();
	}
	
	IEnumerator FlyBack(){
		yield return new WaitForSeconds(2f);
		anim.inverse = !anim.inverse;
		
		StartCoroutine(FlyBack());
	}
	

}
