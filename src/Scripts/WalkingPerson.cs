/*
 * Plays a person's sprite animation: a single idle frame when stopped and a 15-frame walk at 12
 * fps when moving, mirrored by the facing that the walk direction sets.
 */
using UnityEngine;

public class WalkingPerson : MonoBehaviour 
{
	bool facingRight;

	public void WalkAnimation(int anim, bool inverted)
	{
		AnimatedTextureExtendedUV controller = gameObject.GetComponent<AnimatedTextureExtendedUV>();
		controller.inverse = inverted;
		
		int startRow = 0;
		int startCol = 0;
		int fps = 12;
		int length = 1;
		
		if(anim == 1)
		{
			length = 15;
		}
		
		controller.UpdateValues(startRow, startCol, length, fps, anim);
	}
	
	public void StartWalkingWithDirection(int direction)
	{
		GetComponent<PassingObject>().direction = direction;
		// Direction 1 leaves the texture uninverted, and any other direction inverts it.
		if(direction == 1)
		{
			facingRight = false;
		}
		
		else
		{
			facingRight = true;
		}
		
		// Calling Start directly restarts the walk animation with the new facing.
		Start();
	}
	
	public void Stop()
	{
		WalkAnimation(0, facingRight);
	}
	
	public void Start () 
	{
		WalkAnimation(1, facingRight);
	}

}
