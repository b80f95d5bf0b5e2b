/*
 * Puts the player onto the stairs when it enters this trigger. The player's x is snapped to the
 * stair's x, and its climbing direction and stair side are recorded before onStairs is set.
 */
using UnityEngine;

public class Stairs : MonoBehaviour 
{
	public bool rightStair;
	
	Player player;
	void Start () 
	{
		player = GameObject.FindWithTag("Player").GetComponent<Player>();	
	}

	void OnTriggerEnter (Collider col)
	{
		if(col.tag == "Player")
		{
			Vector3 newPos = player.transform.position;
			newPos.x = transform.position.x;
			
			// A player above the trigger's origin heads down: it is moved 0.75 down with stairsUp
			// -1. Otherwise it is raised 0.2 with stairsUp 1.
			if(player.transform.position.y > transform.position.y)
			{
				newPos.y -= 0.75f;
				player.stairsUp = -1;
			}
			else
			{
				newPos.y += 0.2f;
				player.stairsUp = 1;
			}
			
			if(rightStair)
			{
				player.rightStair = true;
			}
			else
			{
				player.rightStair = false;
			}
			
			player.ChangePlayerPos(newPos);
			player.onStairs = true;
		}
	}
}
