/*
 * Handles a door that stays closed until Open swaps its texture; after that, using it plays a
 * sound, shows a message and runs BuyingCake, which hides and freezes the player for three seconds
 * and then calls PizzaSystem.MoneyFlow with -10.
 */
using UnityEngine;
using System.Collections;

public class BakeryDoor : MonoBehaviour {
	
	public string message;
	
	public Texture2D openDoorTex;
	bool open;
		
	GameController GC;
	AudioSource[] audios;
	
	void Start () {
		audios = GetComponents<AudioSource>();
		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();
	}
	
	public void Exe(){
		if(!open){
			// audios[0] plays in the closed branch and audios[1] in the open one, so two
			// AudioSource components are needed.
			audios[0].Play();
			GC.ShowMessage("CLOSED", 2);
		}else{
			audios[1].Play();
			GC.ShowMessage(message, 3);
			StartCoroutine(BuyingCake());
		}
	}
	
	IEnumerator BuyingCake(){
		
		//Hide player;
		GameObject player = GameObject.FindWithTag("Player");
		player.renderer.enabled = false;
		player.GetComponent<Player>().controllable = false;
		yield return new WaitForSeconds(3);
		GameObject.FindWithTag("PizzaSystem").GetComponent<PizzaSystem>().MoneyFlow(-10); 
		player.renderer.enabled = true;
		player.GetComponent<Player>().controllable = true;
	}
	
	public void Open(){
		open = true;
		renderer.material.SetTexture("_MainTex", openDoorTex);
	}
}
