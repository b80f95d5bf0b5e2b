/*
 * On Exe, plays this object's audio and shows message for 3 seconds.
 */
using UnityEngine;

public class Talk_Bakery : MonoBehaviour 
{
	
	public string message;
	GameController GC;
	
	void Start () 
	{
		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();	
	}

	public void Exe()
	{
		audio.Play();
		GC.ShowMessage(message, 3);
	}
}
