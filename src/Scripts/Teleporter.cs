/*
 * On collision, moves any object not tagged Pidgeon to teleportTo along one axis, y if vertical is
 * set and x otherwise, keeping its other coordinates.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour 
{
	public GameObject teleportTo;
	public bool vertical;

	void OnCollisionEnter(Collision col) 
	{
		if(col.gameObject.tag != "Pidgeon")
		{
			Vector3 newPos = col.gameObject.transform.position;
			
			if(vertical)
			{
				newPos.y = teleportTo.transform.position.y;
			}
			else
			{
				newPos.x = teleportTo.transform.position.x;
			}
			
			
			col.gameObject.transform.position = newPos;
		}
    }
}
