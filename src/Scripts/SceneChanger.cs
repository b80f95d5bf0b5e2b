/*
 * Moves the player between two scenes when it enters this trigger, going to scene2Id if the
 * GameController is currently in scene1Id and to scene1Id otherwise. It then nudges the player
 * past the trigger and shifts the main camera. The object named SceneChanger01 makes a vertical
 * transition, and all others make a horizontal one.
 */
using UnityEngine;

public class SceneChanger : MonoBehaviour 
{
	public int scene1Id;
	public int scene2Id;
	GameController GC;
	Player player;
	
	void Start () 
	{
		GC = GameObject.FindWithTag("GameController").GetComponent<GameController>();	
		player = GameObject.FindWithTag("Player").GetComponent<Player>();
	}

	void Update () 
	{
	
	}
	
	void OnTriggerEnter (Collider col)
	{
		// In a horizontal transition, going to scene2 moves the player 2 units right and the
		// camera 12 right with its y reset to 0. Going back mirrors both.
		if(this.name != "SceneChanger01")
		{
			if(col.tag == "Player")
			{
				if(GC.currSceneId == scene1Id)
				{
					
	
					GC.ChangeScene(scene2Id);
					player.ChangePlayerPos(player.transform.position + new Vector3(2,0,0));
					
					Vector3 temp = Camera.main.transform.position;
					temp.y = 0;
					temp.x += 12;
					Camera.main.transform.position = temp;
				}
				else
				{
					GC.ChangeScene(scene1Id);
					player.ChangePlayerPos(player.transform.position + new Vector3(-2,0,0));
					
					Vector3 temp = Camera.main.transform.position;
					temp.y = 0;
					temp.x -= 12;
					Camera.main.transform.position = temp;
				}
			}
		}
		
		
		else
		{
			// SceneChanger01 going to scene2 moves the player by (3.5, -0.9) and the camera 8
			// units down. The return trip reverses both offsets.
			if(col.tag == "Player")
			{
				if(GC.currSceneId == scene1Id)
				{
					GC.ChangeScene(scene2Id);
					player.ChangePlayerPos(player.transform.position + new Vector3(3.5f,-0.9f,0));
					Camera.main.transform.position = Camera.main.transform.position + new Vector3(0,-8f,0);
				}
				else
				{
					GC.ChangeScene(scene1Id);
					player.ChangePlayerPos(player.transform.position + new Vector3(-3.5f,0.9f,0));
					Camera.main.transform.position = Camera.main.transform.position + new Vector3(0,8,0);
				}
			}
		}
	}
}
