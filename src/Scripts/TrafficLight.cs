/*
 * Switches between open and closed on a timer and swaps the textures on its first two children to
 * match. While closed, it halts colliding passing objects and holds back a player who is not
 * mounted.
 */
using UnityEngine;

public class TrafficLight : MonoBehaviour 
{
	public bool open;
	public float openFreq;
	public float closeFreq;
	public Texture2D greenTex;
	public Texture2D redTex;
	
	Vector3 playerStopPos;
	/// <summary>
	/// Time.time of the next state change. It also tells halted objects how long to wait.
	/// </summary>
	float changeStamp;
	
	Material light;
	Material light2;
	void Start () 
	{
		// The first change comes closeFreq seconds after start. After that, closing waits openFreq
		// and opening waits closeFreq.
		changeStamp = Time.time + closeFreq;
		light = transform.GetChild(0).renderer.material;
		light2 = transform.GetChild(1).renderer.material;
	}

	void Update () 
	{
		if(Time.time > changeStamp)
		{
			if(open)
			{
				open = false;
				changeStamp = Time.time + openFreq;
			}
			else
			{
				open = true;
				changeStamp = Time.time + closeFreq;
			}
			
			ChangeTex();
		}
	}
	
	void ChangeTex()
	{
		
		// The swap goes by the first child's current texture name, not by open, so the starting
		// texture must match open for them to stay in step.
		if(light.GetTexture("_MainTex").name == "Background_Crossing_greensignal")
		{
			light.SetTexture("_MainTex", redTex);
			light2.SetTexture("_MainTex", redTex);
		}
		else
		{
			light.SetTexture("_MainTex", greenTex);
			light2.SetTexture("_MainTex", greenTex);
		}
	}
	
	void OnCollisionEnter (Collision col) 
	{
		if(!open)
		{
			// Example: if the light is closed and changeStamp is 3 seconds away, the object halts
			// for 3 seconds, until the light opens.
			col.gameObject.GetComponent<PassingObject>().Halt(changeStamp - Time.time);
		}
	}
	
	void OnTriggerEnter (Collider col) 
	{
		
		if(col.gameObject.GetComponent<Player>() && !col.gameObject.GetComponent<Player>().mounted)
		{
			playerStopPos = col.transform.position;
			
			// The stop position is shifted 0.3 away from the light's x, on the player's side, and
			// is applied only while closed.
			if(col.ClosestPointOnBounds(playerStopPos).x > transform.position.x)
			{
				playerStopPos.x += 0.3f;		
			}
			else
			{
				playerStopPos.x -= 0.3f;		
			}
			
			
			if(!open)
			{
				col.transform.position = playerStopPos;
			}
		}
	}
}
