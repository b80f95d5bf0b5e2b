/*
 * Drives the bakery event: EventExe flashes the window for two seconds until the event has ended,
 * and UpgradeEvent shows a second and third kid at stages 1 and 2. Stage 3 ends the event, hides
 * all three kids, shows the final birthday object and opens the bakery door.
 */
using UnityEngine;
using System.Collections;

public class EventBakery : MonoBehaviour {
	
	public GameObject window;
	public GameObject door;
	public GameObject[] kids;
	public GameObject birthday_final;
	
	bool eventEnd = false;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void EventExe(){
		
		if(!eventEnd){
			StartCoroutine(ShowBakery());
		}
	}
	
	IEnumerator ShowBakery(){
		window.renderer.enabled = true;
		yield return new WaitForSeconds(2);
		window.renderer.enabled = false;
	}
	
	void UpgradeEvent(int state){
		switch(state){
			case 1:
				//TWo kids
				kids[1].SetActive(true);
			break;
			case 2:
				//Three
				kids[2].SetActive(true);
			break;
			case 3:
				// Setting eventEnd stops later EventExe calls from flashing the window again.
				eventEnd = true;
				window.renderer.enabled = false;
				birthday_final.SetActive(true);
				
				door.GetComponent<BakeryDoor>().Open();
				
				kids[0].SetActive(false);
				kids[1].SetActive(false);
				kids[2].SetActive(false);
			break;
			default:
			break;
		}
	}
	
}
