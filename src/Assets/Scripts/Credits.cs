/*
 * Plays the credits screen: ShowCreditsCou starts the music and cycles through title and name
 * pairs, setting alphaState to fade each pair in and out, then restarts itself. Update moves
 * alphaColor 0.01 per frame in the direction alphaState gives, and OnGUI draws the labels at that
 * alpha. A home button appears after the third pair; pressing it fades the camera and text and
 * loads level 0 three seconds later.
 */
using UnityEngine;
using System.Collections;

public class Credits : MonoBehaviour {

	
	public GUISkin skin;
	
	float alphaColor;
	/// <summary>
	/// 1 fades in, -1 fades out, 0 holds; Update returns it to 0 once alphaColor reaches 1 or 0.
	/// </summary>
	float alphaState;
	
	string creditsTitle;
	
	string creditsName;
	
	bool showCredits = false;
	bool showButtonHome = false;
	
	public AudioSource creditsAudio;

	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		//Smoothing the gui in out.
		if(alphaState == 1){
			// At 0.01 per frame a fade takes about 100 frames, and alphaColor can end slightly
			// past 1 or below 0.
			alphaColor += 0.01f;
			if(alphaColor>=1){
				alphaState = 0;
			}
		}
		
		if(alphaState == -1){
			alphaColor -= 0.01f;
			if(alphaColor<=0){
				alphaState = 0;
			}
		}
	}
	
	public void ShowCredits(){
		StartCoroutine(ShowCreditsCou());		
	}
	
	IEnumerator ShowCreditsCou(){
		
		//Play Audio
		creditsAudio.Play();
		
		alphaColor = 0;
		alphaState = 1;
		
		creditsTitle="Art & Animation";
		creditsName="Alex Marsh";
		
		
		yield return new WaitForSeconds(3);
		
		alphaState = -1;
		
		
		yield return new WaitForSeconds(3);
		
		alphaState = 1;
		
		creditsTitle="Game Design & Programming";
		creditsName="Sam Cotter";
		yield return new WaitForSeconds(3);
		
		alphaState = -1;
		yield return new WaitForSeconds(3);
		
		alphaState = 1;
		
		creditsTitle="Music & Sound";
		creditsName="Robin Vale";
		
		
		yield return new WaitForSeconds(3);
		
		alphaState = -1;
		showButtonHome = true;
		yield return new WaitForSeconds(3);
		
		alphaState = 1;
		
		creditsTitle="Project Coordination";
		creditsName="Kit & Dana";
		yield return new WaitForSeconds(3);
		
		alphaState = -1;
		yield return new WaitForSeconds(3);
		
		alphaState = 1;
		
		creditsTitle="Thanks To:";
		creditsName="Lee Harper\nJo Fenwick\nMorgan Tate\nCasey Lund";
		
		yield return new WaitForSeconds(5);
		
		alphaState = -1;
		yield return new WaitForSeconds(3);
		
		// Restarting loops the credits, replaying the music and resetting alphaColor to 0.
		StartCoroutine(ShowCreditsCou());
		
	}
	
	void OnGUI(){
		GUI.skin = skin;
		
		GUI.color = new Color(1,1,1,alphaColor);
		
		//Credits
		GUI.Label(new Rect(
			ScW(5),ScH(5), ScW(40), ScH(30)
			),creditsTitle, "Title");
		
		GUI.Label(new Rect(
			CenterW(100),ScH(33.5f), ScW(100), ScH(66)
			),creditsName, "Name");
		
		// Back to opaque so the home button is not faded with the text.
		GUI.color = new Color(1,1,1,1);
		
		if(showButtonHome){
			if(GUI.Button(new Rect(
						ScW(5),ScH(80), ScW(10), ScH(15)
						),"", "ButtonHome")){
				showButtonHome=false;
				StartCoroutine(Back());
			}
		}

	}
	
	IEnumerator Back(){
		
		// Level 1 fades through CameraController, any other level through MenuCamera.
		if(Application.loadedLevel==1){
			Camera.main.GetComponent<CameraController>().FadeOut();
		}else{
			Camera.main.GetComponent<MenuCamera>().FadeOut();
		}
		
		alphaState = -1;
		yield return new WaitForSeconds(3);
		creditsAudio.Stop();
		Application.LoadLevel(0);
	}
	
	//Utils
	public float ScW(float percentaje){
		// Percent of screen width in pixels; e.g. 5 on a 1280-pixel screen gives 64.
		return Screen.width * percentaje / 100;
	} 
	
	public float ScH(float percentaje){
		return Screen.height * percentaje / 100;
	} 
	
	public float CenterW(float size){
		// Left edge that centres a box of the given width percent; e.g. 100 gives 0.
		return (Screen.width*0.5f) - ScW(size*0.5f);
	} 
	
	public float CenterH(float size){
		return (Screen.height*0.5f) - ScH(size*0.5f);
	}
	
}
