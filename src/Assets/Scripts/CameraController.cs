/*
 * Handles the full-screen black fade, a vertical camera shake and the two corner move buttons.
 * Update steps alphaValue toward targetAlphaValue, which FadeIn and FadeOut set, and OnGUI draws a
 * 1x1 black texture over the screen at that alpha; Start fades in from full black. StartShake
 * records the camera position and the current scene, and the shake stops once GameController
 * reports another scene.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	
	public GameObject blackBox;
	
	//Buttons on the corner
	public GameObject moveLeftButton;
	public GameObject moveRightButton;
	public Texture2D normalButton;
	public Texture2D pressedButton;
	
	int buttonState = 0;
	
	float targetAlphaValue;
	float alphaValue = 1;
	
	Texture2D blackTex;
	
	float shakeIntensity; 
	
	Vector3 originalPos;
	Quaternion originalRot;
	
	GameController GC;
	
	int sceneIDOnShake;

	void Start () {
		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();
		CreateBlackTexture();
		
		blackBox.renderer.material.SetTexture("_MainTex", blackTex);
		
		FadeIn();
	}
	
	void Update(){
		
		if(alphaValue != targetAlphaValue){
			if(alphaValue<targetAlphaValue){
				// At 0.007 per frame a full fade takes about 143 frames; the snap below ends the
				// fade once within 0.01 of the target.
				alphaValue += 0.007f;
			}
			
			if(alphaValue>targetAlphaValue){
				alphaValue -= 0.007f;
			}
			
			if(Mathf.Abs(alphaValue-targetAlphaValue)<0.01){
				alphaValue = targetAlphaValue;
			}
		}
		
		
		if(shakeIntensity > 0){
			
			if(GC.currSceneId==sceneIDOnShake){
				Shake();
			}else{
				shakeIntensity = 0;
			}
		}
		
		
	}
	
	public void FadeOut(){
		targetAlphaValue = 1;
	}
	
	public void FadeIn(){
		targetAlphaValue = 0;
	}

	void OnGUI(){
		
		Color maux;
		maux	 = GUI.color;
		
		maux.a = alphaValue;
		
		GUI.color = maux;
		
		GUI.DrawTexture(new Rect(0, 0, Screen.currentResolution.width, Screen.currentResolution.height),blackTex);	
		
		
	}
	
	void CreateBlackTexture(){
		blackTex = new Texture2D(1,1);
		blackTex.SetPixel(0,0,Color.black);
		blackTex.Apply();
	}
	
	void Shake(){
		
		
		Vector3 newPos = originalPos + Vector3.up * Random.Range(-1f,1f)*shakeIntensity;
		
		// The clamp is on absolute height, so while shaking the camera stays between -0.5 and 0.5
		// on y.
		newPos.y = Mathf.Clamp(newPos.y,-0.5f,0.5f);
		
		transform.position = newPos;
		
		// Intensity shrinks by 1/300 of itself per frame, e.g. from 1 to about 0.37 after 300
		// frames.
		shakeIntensity -= shakeIntensity/(300);
	}
	
	
	public void StartShake(float intensity){
		sceneIDOnShake = GC.currSceneId;
		originalPos = transform.position;
		originalRot = transform.rotation;   
		shakeIntensity = intensity;
	}
	
	//Buttons
	
	
	public void Press(int move){
		
		// Textures are rewritten only when the direction changes: -1 presses left, 1 right, 0
		// neither; other values change no texture but are still stored.
		if(move != buttonState){
			switch(move){
				case -1:
					moveLeftButton.renderer.material.SetTexture("_MainTex", pressedButton);
					moveRightButton.renderer.material.SetTexture("_MainTex", normalButton);
				break;
				case 0:
					moveLeftButton.renderer.material.SetTexture("_MainTex", normalButton);
					moveRightButton.renderer.material.SetTexture("_MainTex", normalButton);
				break;
				case 1:
					moveLeftButton.renderer.material.SetTexture("_MainTex", normalButton);
					moveRightButton.renderer.material.SetTexture("_MainTex", pressedButton);
				break;
				default:
				break;
			}
		}
		buttonState = move;
	}
	
	public void SwitchMoveButtons(){
		moveLeftButton.SetActive(!moveLeftButton.activeSelf);
		moveRightButton.SetActive(!moveRightButton.activeSelf);
	}
}
