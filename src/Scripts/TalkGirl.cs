/*
 * On Exe, stops this person and the player, shows the talk string for 3 seconds, then ends the
 * game through GameOver(true).
 */
using UnityEngine;
using System.Collections;

public class TalkGirl : MonoBehaviour 
{
	public string talk;
	PassingObject movement;
	GameController GC;
	Player player;
	
	void Start () 
	{
		movement = GetComponent<PassingObject>();
		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();	
		player = GameObject.FindWithTag("Player").GetComponent<Player>();
	}

	public void Exe()
	{
		StartCoroutine(TalkStop());
	}
	
	IEnumerator TalkStop()
	{
		movement.halt = true;
		player.controllable = false;
		GetComponent<WalkingPerson>().Stop();
		GC.ShowMessage(talk, 3);
		
		// After the wait, movement and player control are not restored; the game ends instead.
		yield return new WaitForSeconds(3);
		
		GC.GameOver(true);
	}
}
