/*
 * Starts a rain-drop sprite animation once: four frames from row 0, column 0, at 32 fps.
 */
using UnityEngine;

public class RainDrop : MonoBehaviour {
	
	private int frames;
	public int frameWait = 4;
	
	// Use this for initialization
	void Start () {
	
		AnimatedTextureExtendedUV anims = gameObject.GetComponent<AnimatedTextureExtendedUV>();
		anims.UpdateValues(0,0,4,32,0);
		
	}
}
