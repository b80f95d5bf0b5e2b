/*
 * Opens flowers in pairs on each discovery and adds insects as stages rise. On the third discovery
 * it ends the event, after which Update lifts the plants out of the scene until endReached is set.
 */
using UnityEngine;
using System.Collections;

public class EventPlant : MonoBehaviour 
{
	public GameObject[] plants;
	public GameObject[] flowers;
	public GameObject[] insects;
	
	public bool eventFinished;
	public bool endReached;
	public int	state;
	
	void Update () 
	{
		// Plants rise one unit per second. The first plant above world y 18 stops them all, after
		// the rest of this pass has still moved.
		if (eventFinished && !endReached)
		{
			foreach (GameObject plant in this.plants)
			{
				plant.transform.Translate(Vector3.up * Time.deltaTime);
				if (plant.transform.position.y > 18)
				{
					this.endReached = true;
				}
			}
		}
	}
	
	public void EventExe()
	{
		if(!eventFinished)
		{
			Grow();			
		}
	}
	
	public void UpgradeEvent(int state)
	{
		this.state = state;
		switch(state)
		{
		case 1:
			insects[0].gameObject.SetActive(true);
			break;
		case 2:
			insects[1].gameObject.SetActive(true);
			break;
		default:
			break;
		}
	}
	#region FlowerGrow
	void Grow()
	{
		// Stage 0 opens flowers 0 and 1, and stage 1 opens flowers 2 and 3, the second of each
		// pair a second after the first. Stage 2 ends the event with a sound, a player reaction
		// and a camera shake.
		switch(this.state)
		{
		case 0:
			flowers[0].gameObject.SetActive(true);
			StartCoroutine(DelayedSpawn(1));
			StartCoroutine(EndFlowerGrowAnimation(0,1));
			break;
		case 1:
			flowers[2].gameObject.SetActive(true);
			StartCoroutine(DelayedSpawn(3));
			StartCoroutine(EndFlowerGrowAnimation(2,3));
			break;
		case 2:
			audio.Play();
			GameObject.FindWithTag("Player").GetComponent<Player>().Surprise();
			eventFinished = true;
			Camera.main.GetComponent<CameraController>().StartShake(1.0f);
			break;
		default:
			break;
		}
	}
	
	IEnumerator DelayedSpawn(int idx)
	{
		yield return new WaitForSeconds(1f);
		flowers[idx].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The one-second waits match DelayedSpawn, so each flower's animation switches one second
	/// after that flower appears.
	/// </summary>
	IEnumerator EndFlowerGrowAnimation(int indx1,int indx2)
	{
		yield return new WaitForSeconds(1f);
		flowers[indx1].GetComponent<AnimatedTextureExtendedUV>().UpdateValues(2,0,16,16,2);
		yield return new WaitForSeconds(1);
		flowers[indx2].GetComponent<AnimatedTextureExtendedUV>().UpdateValues(2,0,16,16,2);
	}
	#endregion
}
