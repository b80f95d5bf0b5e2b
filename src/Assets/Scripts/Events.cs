/*
 * Counts discoveries of one event per day and relays them as EventExe and UpgradeEvent messages to
 * scripts on the same object.
 */
using UnityEngine;
public class Events : MonoBehaviour {
	public int		state;
	public int		eventId;
	public bool		discoveredToday;
	
	GameController 	GC;
	
	void Start () 
	{			
		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();
	}
	
	public void Exe () 
	{
		// Only the first call each day counts, until ResetEvent runs.
		if(!discoveredToday)
		{		
			discoveredToday = true;
			
			state++;
			
			GC.discoveredEventsToday++;
			GC.eventProgression[eventId] = state;
			gameObject.SendMessage("EventExe",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void ResetEvent()
	{
		if(discoveredToday)
		{
			// Only events found today are upgraded, with their new count.
			gameObject.SendMessage("UpgradeEvent", state, SendMessageOptions.DontRequireReceiver);
		}
		discoveredToday = false;
	}
}
