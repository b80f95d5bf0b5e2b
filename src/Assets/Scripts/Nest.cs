/*
 * Clickable nest that passes clicks to the parent Events while its state is below 3, and swaps its
 * texture by state.
 */
using UnityEngine;

public class Nest: MonoBehaviour
{
	
	public Texture2D[] nests;
	
	private Events eventListener;
	
	// Use this for initialization
	void Start ()
	{
		eventListener = transform.parent.GetComponent<Events> ();
	}
	
	void Exe ()
	{
		if (eventListener.state < 3) {
			transform.parent.GetComponent<Events> ().Exe ();
		}
	}
	
	public void UpgradeNest (int state)
	{
		renderer.material.SetTexture ("_MainTex", nests [state]);
	}
}
