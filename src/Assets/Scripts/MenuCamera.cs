/*
 * Fades a full-screen black overlay drawn in OnGUI. It starts black, and Start begins fading it
 * away.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour 
{	
	//Fade Settings
	public GameObject blackBox;
	float alphaValue = 1.0f;
	float targetAlphaValue;
	Texture2D blackTex;
	
	void Start () 
	{
		CreateBlackTexture();
		FadeIn();
	}
	
	void Update () 
	{
		// Alpha moves 0.007 per frame toward the target and snaps to it once within 0.01, so a
		// full fade takes about 142 frames.
		if (alphaValue != targetAlphaValue)
		{
			if (alphaValue < targetAlphaValue)
			{
				alphaValue += 0.007f;
			}
			if (alphaValue > targetAlphaValue)
			{
				alphaValue -= 0.007f;
			}
			
			if (Mathf.Abs(alphaValue - targetAlphaValue) < 0.01)
			{
				alphaValue = targetAlphaValue;
			}
		}
	}
	
	public void FadeOut()
	{
		targetAlphaValue = 1.0f;
	}
	
	public void FadeIn()
	{
		targetAlphaValue = 0.0f; 
	}
	
	void OnGUI()
	{
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,alphaValue);
		GUI.DrawTexture(new Rect(0,0,Screen.currentResolution.width, Screen.currentResolution.height),blackTex);
	}
	
	void CreateBlackTexture()
	{
		blackTex = new Texture2D(1,1);
		blackTex.SetPixel(0,0,Color.black);
		blackTex.Apply();
	}
}
