/*
 * When the player enters this trigger, it is pushed 1.4 units along x, left for a right stair and
 * right otherwise, and its Player is flagged to wait for input release.
 */
using UnityEngine;

public class StairExit : MonoBehaviour 
{
	public bool rightStair;


	void OnTriggerEnter (Collider col)
	{
		if(col.tag == "Player")
		{
			Player player = col.GetComponent<Player>();
			
			Vector3 newPos = col.transform.position;
			if(rightStair)
			{
				newPos.x -= 1.4f;
			}
			else
			{
				newPos.x += 1.4f;
			}
			
			col.transform.position = newPos;
			
			// On iPhone and Android, finishedStairs is also set.
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				player.finishedStairs = true;
				player.waitingForFingerUp = true;
			}
			else
			{
				player.waitingForFingerUp = true;
			}
		}
	}
}
