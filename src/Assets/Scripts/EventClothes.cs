/*
 * Drives a staged wind gust over a set of cloth objects. The Events component on the same object
 * sends EventExe on each discovery. That plays a gust sound and starts ApplyWind with a force
 * chosen by the local stage. UpgradeEvent arrives at reset, hides cloth pieces, and on stage 3
 * shows the birds and the man and stops further gusts.
 */
using UnityEngine;
using System.Collections;

public class EventClothes : MonoBehaviour
{
	public InteractiveCloth[] cloth;
	public GameObject birds;
	public GameObject man;
	
	AudioSource[] audios;
	GameController GC;
	/// <summary>
	/// Set only by UpgradeEvent, so during a day it holds the stage passed at the last reset.
	/// </summary>
	int state;
	bool eventFinished;
	
	void Start()
	{
		audios = GetComponents<AudioSource>();
		GC = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();	
	}

	void EventExe()
	{
		if(!eventFinished)
		{
			float windSettings = 0;
			switch(state)
			{
			case 0:
				audios[0].Play();
				windSettings = 7f;
				break;
			case 1:
				audios[1].Play();
				windSettings = 12f;
				break;
			case 2:
				audios[2].Play();
				windSettings = 17f;
				break;
			default:
				break;
			}
			
			// The coroutine is started by name, so this string must match ApplyWind exactly.
			StartCoroutine("ApplyWind", windSettings);
		}
	}
	
	void UpgradeEvent(int state)
	{
		switch(state)
		{
		case 1:
			cloth[0].gameObject.SetActive(false);
			break;
		case 2:
			cloth[1].gameObject.SetActive(false);
			break;
		case 3:
			cloth[2].gameObject.SetActive(false);
			cloth[3].gameObject.SetActive(false);
			birds.SetActive(true);
			man.SetActive(true);
			audios[3].Play();
			eventFinished = true;
			break;
		default:
			break;
		}
		
		this.state = state;
	}
	#region WindEffect
	/// <summary>
	/// Each phase lasts (2*state+1)/2 seconds. At stage 1 with force 12, the cloth gets 6 for 1.5
	/// s, then 12 for 1.5 s, then zero, and the player has no control for the whole 3 s.
	/// </summary>
	IEnumerator ApplyWind(float force)
    {
		Player playerS = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		playerS.controllable = false;
		playerS.Blow((2.0f*state+1)/2);
		for (int i = 0; i < cloth.Length; i++)
		{
			cloth[i].externalAcceleration = Vector3.forward * force/2.0f;
			cloth[i].randomAcceleration = Vector3.forward * force/2.0f;
		}
		yield return new WaitForSeconds((2.0f*state+1)/2);
		for (int i = 0; i < cloth.Length; i++)
		{
			cloth[i].externalAcceleration = Vector3.forward * force;
			cloth[i].randomAcceleration = Vector3.forward * force;
		}
		yield return new WaitForSeconds((2.0f*state+1)/2);
		playerS.controllable = true;
		for (int i = 0; i < cloth.Length; i++)
		{
			cloth[i].externalAcceleration = Vector3.zero;
			cloth[i].randomAcceleration = Vector3.zero;
		}
	}
	#endregion
}
