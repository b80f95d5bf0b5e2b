/*
 * Charges the player to tip a street musician, and steps the act up to a concert as the stage
 * rises. When money is short or the event is done, EventExe undoes the discovery that Events.Exe
 * has just recorded.
 */
using UnityEngine;

public class EventMusic : MonoBehaviour 
{
	public GameObject guitarBox;
	public GameObject artist;
	public Texture2D[] guitarBoxTex;
	public GameObject[] concertObj;
	AudioSource[] audios;
	bool eventFinished;
	int state;
	
	GameController GC;
	
	void Start ()
	{
		audios = GetComponents<AudioSource>();

		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();
	}
	
	void EventExe()
	{
		// The cost is state*2+1: 1 at stage 0, 3 at stage 1, 5 at stage 2.
		if(!eventFinished && GC.money >= state * 2 + 1)
		{
			guitarBox.audio.Play();
			GameObject.FindWithTag("PizzaSystem").GetComponent<PizzaSystem>().MoneyFlow(-(state*2+1));
			artist.audio.Play();
		}
		else
		{
			// Rolls back the flag, the count, the daily tally and slot 4 of eventProgression, so
			// the tip can be tried again the same day.
			GetComponent<Events>().discoveredToday = false;
			GetComponent<Events>().state--;
			GC.discoveredEventsToday--;
			GC.eventProgression[4] = GetComponent<Events>().state;
		}
	}
	
	void UpgradeEvent(int state)
	{
		this.state = state;
		switch(state)
		{
		case 1:
			audios[0].Stop();
			audios[1].Play();
			guitarBox.renderer.material.SetTexture("_MainTex", guitarBoxTex[0]);
			break;
		case 2:
			audios[1].Stop();
			audios[2].Play();
			guitarBox.renderer.material.SetTexture("_MainTex", guitarBoxTex[1]);
			break;
		case 3:
			audios[2].Stop();
			audios[3].Play();
			guitarBox.SetActive(false);
			artist.SetActive(false);
			foreach(GameObject obj in concertObj)
			{
				obj.SetActive(true);
			}
			eventFinished = true;
			break;
		default:
			break;
		}
	}
}
