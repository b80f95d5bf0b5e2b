/*
 * Plays a water surprise chosen by stage: a bubble splash, a splash after fishing, or a whale
 * leap. UpgradeEvent stores the stage and shows the bubbles again, and both coroutines hide them.
 */
using UnityEngine;
using System.Collections;

public class EventWater : MonoBehaviour {
	public GameObject[] bubbles;
	public GameObject splash;
	public GameObject whale;
	
	int state;
	
	void EventExe()
	{
		// Stage 0 splashes at once, and stage 1 fishes, then splashes after 3 s. Stage 2 fishes
		// and the whale jumps after 3 s; later stages jump at once.
		switch(state)
		{
		case 0:
			StartCoroutine(Splash(0));
			break;
		case 1:
			GameObject.FindWithTag("Player").GetComponent<Player>().Fishing(4,true);
			StartCoroutine(Splash(3));
			break;
		case 2:
			GameObject.FindWithTag("Player").GetComponent<Player>().Fishing(3,false);
			StartCoroutine(WhaleJump(3));
			break;
		default:
			StartCoroutine(WhaleJump(0));
			break;
		}
	}
	
	#region SplashBubbles
	IEnumerator Splash(int time)
	{
		yield return new WaitForSeconds(time);
		
		// The splash is placed where the first bubble was.
		splash.transform.position = bubbles[0].transform.position;
		foreach(GameObject bubble in bubbles)
		{
			bubble.SetActive(false);
		}
		
		splash.SetActive(true);
		splash.renderer.enabled = true;
		splash.audio.Play();
		
		// The renderer goes off after one second, but the object stays active for one more second
		// before it is disabled.
		yield return new WaitForSeconds(1);
		splash.renderer.enabled = false;
		yield return new WaitForSeconds(1);
		
		splash.SetActive(false);
	}
	#endregion
	#region WhaleEvent
	IEnumerator WhaleJump(int time)
	{
		whale.GetComponent<AnimatedTextureExtendedUV>().UpdateValues(0,0,16,8,Mathf.CeilToInt(Time.time));
		// Waits one frame after updating the animation before copying the whale's position.
		yield return 0;
		Vector3 tempPos = whale.transform.position;
		// Only the copy changes here. It is applied after the whale has shown for a second, then
		// reused with z = 6 when the whale is hidden.
		tempPos.z = -3;
		yield return new WaitForSeconds(time);
		
		foreach(GameObject bubble in bubbles)
		{
			bubble.SetActive(false);
		}
		
		whale.SetActive(true);
		whale.renderer.enabled = true;
		splash.SetActive(true);
		splash.audio.Play();
		
		GameObject.FindWithTag("Player").GetComponent<Player>().Surprise();
		yield return new WaitForSeconds(1f);
		
		whale.transform.position = tempPos;
		yield return new WaitForSeconds(0.5f);
		audio.Play();
		yield return new WaitForSeconds(0.5f);
		
		whale.renderer.enabled = false;
		
		whale.SetActive(false);
		splash.SetActive(false);
		tempPos.z = 6;
		whale.transform.position = tempPos;
		// Player control comes back when the whale leaves.
		GameObject.FindWithTag("Player").GetComponent<Player>().controllable = true;
	}
	#endregion
	
	void UpgradeEvent(int state)
	{
		this.state = state;
		
		foreach(GameObject bubble in bubbles)
		{
			bubble.SetActive(true);
		}
		
	}
}
