/*
 * Sells the motorbike upgrade: Exe starts a timed scene that hides and freezes the player and
 * shows a price or refusal message. If the player can afford it, the scene then charges 300 and
 * upgrades the bike.
 */
using UnityEngine;
using System.Collections;

public class MotorbikeShop : MonoBehaviour {
	
	private GameController GC;
	
	private Player player;
	private Motorbike motorbike;
	
	// Use this for initialization
	void Start () {
		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();
		player = GameObject.FindWithTag("Player").GetComponent<Player>();
		motorbike = GameObject.FindWithTag("Motorbike").GetComponent<Motorbike>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Exe() {
		StartCoroutine(MotorbikeBuy());
	}
	
	IEnumerator MotorbikeBuy() {
		
		player.controllable = false;
		player.renderer.enabled=false;
		
		if(GC.money>=300) {
			GC.ShowMessage("So you come for the New VX-500 super motorbike? It will be 300$. Enjoy it!",5);
		}else {
			GC.ShowMessage("With the new VX-500 motorbike you will fly!.Come back when you have enough money.",5);
		}
		
		// Money is checked again after the wait, so the charge depends on the balance at that
		// moment, and each successful buy calls Upgrade again.
		yield return new WaitForSeconds(4);
		
		if(GC.money>=300) {
			GC.money -= 300;
			motorbike.Upgrade();
		}
		
		player.renderer.enabled=true;
		player.controllable=true;
		
	}
	
}
