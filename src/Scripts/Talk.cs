/*
 * When Exe is called, makes a walking person stop and say a random line, either a hint or one
 * chosen by karma. Both the person and the player stay frozen for as long as the message is shown.
 */
using UnityEngine;
using System.Collections;

public class Talk : MonoBehaviour 
{
	public string[] niceTalk;
	public string[] normalTalk;
	public string[] badTalk;
	public string[] hintTalk;
	
	PassingObject movement;
	GameController GC;
	Player player;
	/// <summary>
	/// Seconds the message stays up and the coroutine waits. The sentence methods set it before the
	/// wait reads it.
	/// </summary>
	float talkTime;
	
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
		
		// Halting movement, disabling player control and stopping the walk animation all happen
		// first, and all three are undone after the wait.
		movement.halt = true;
		player.controllable = false;
		GetComponent<WalkingPerson>().Stop();
		
		// About 30% of talks give a hint, and the rest give a line chosen by karma.
		if(Random.value < 0.3f)
		{
			HintSentence();
		}
		else
		{
			NormalSentence();
		}
		
		GC.TalkCounter();
		
		yield return new WaitForSeconds(talkTime);
		movement.halt = false;
		player.controllable = true;
		
		GetComponent<WalkingPerson>().Start();
	}
	
	void NormalSentence()
	{
		// Karma 0–1 picks from badTalk for 2 s, 2–4 from normalTalk for 3 s, and 5–6 from niceTalk
		// for 4 s. Any other karma shows nothing and leaves talkTime at its previous value, which
		// is 0 on the first talk.
		switch(GC.karma)
		{
		case 0:
			talkTime = 2;
			GC.ShowMessage(badTalk[Random.Range(0, badTalk.Length)], talkTime);
			break;
		case 1:
			talkTime = 2;
			GC.ShowMessage(badTalk[Random.Range(0, badTalk.Length)], talkTime);
			break;
		case 2:
			talkTime = 3;
			GC.ShowMessage(normalTalk[Random.Range(0, normalTalk.Length)], talkTime);
			break;
		case 3:
			talkTime = 3;
			GC.ShowMessage(normalTalk[Random.Range(0, normalTalk.Length)], talkTime);
			break;
		case 4:
			talkTime = 3;
			GC.ShowMessage(normalTalk[Random.Range(0, normalTalk.Length)], talkTime);
			break;
		case 5:
			talkTime = 4;
			GC.ShowMessage(niceTalk[Random.Range(0, niceTalk.Length)], talkTime);
			break;
		case 6:
			talkTime = 4;
			GC.ShowMessage(niceTalk[Random.Range(0, niceTalk.Length)], talkTime);
			break;
		}
	}
	
	void HintSentence()
	{
		talkTime = 4;
		GC.ShowMessage(hintTalk[Random.Range(0, hintTalk.Length)], talkTime);
	}
	
}
