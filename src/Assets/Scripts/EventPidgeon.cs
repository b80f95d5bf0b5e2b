/*
 * Manages a pigeon flock that grows at each stage. Feeding involves the player and every pigeon.
 * Past stage 3 the end scene plays and some birds move to fixed spots.
 */
using UnityEngine;

public class EventPidgeon : MonoBehaviour {
	public Pidgeon[] pidgeons;
	public GameObject food;
	public GameObject endScene;

	bool eventFinished;
	
	public void UpgradeEvent(int state)
	{
		//GameObjects
		food.transform.position = new Vector3(0,-10,0);
		foreach(Pidgeon pid in pidgeons)
		{
			pid.Reset();
		}
		// Stages 1 to 3 add one, two and five birds, so pidgeons needs at least nine entries. Any
		// other stage ends the event.
		switch(state)
		{
		case 1:
			pidgeons[1].gameObject.SetActive(true);
			break;
		case 2:
			pidgeons[2].gameObject.SetActive(true);
			pidgeons[3].gameObject.SetActive(true);
			break;
		case 3:
			pidgeons[4].gameObject.SetActive(true);
			pidgeons[5].gameObject.SetActive(true);
			pidgeons[6].gameObject.SetActive(true);
			pidgeons[7].gameObject.SetActive(true);
			pidgeons[8].gameObject.SetActive(true);
			break;
		default:
			endScene.SetActive(true);
			audio.Play();
			eventFinished = true;
			RepositionPidgeons();
			break;
		}
	}
	
	public void EventExe()
	{
		if(!eventFinished)
		{
			GameObject.FindWithTag("Player").GetComponent<Player>().FeedPidgeon();
			
			foreach(Pidgeon pid in pidgeons)
			{
				pid.SeekFood();
			}
		}
	}
	
	/// <summary>
	/// Sets local positions for indices 1, 3, 4, 5 and 6 only; the other pigeons keep theirs.
	/// </summary>
	public void RepositionPidgeons()
	{
		pidgeons[1].gameObject.transform.localPosition = new Vector3(-0.2f,3.95f,-2.1f);
		pidgeons[3].gameObject.transform.localPosition = new Vector3(5.11f,2f,0f);
		pidgeons[4].gameObject.transform.localPosition = new Vector3(-2.69f,3.15f,0f);
		pidgeons[5].gameObject.transform.localPosition = new Vector3(2.35f,2.07f,-1.6f);
		pidgeons[6].gameObject.transform.localPosition = new Vector3(3.11f,-0.35f,-0.6f);
	}
}
