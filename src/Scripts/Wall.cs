/*
 * When the player enters, shifts it playerOffset units along x through ChangePlayerPos.
 */
using UnityEngine;

public class Wall : MonoBehaviour 
{
	public float playerOffset;

	void OnTriggerEnter (Collider col) 
	{
		if(col.tag == "Player")
		{
			col.GetComponent<Player>().ChangePlayerPos(col.transform.position + new Vector3(playerOffset,0,0));
		}
    }
}
