using UnityEngine;

public class WalkingPerson : MonoBehaviour 
{
	bool facingRight;

	public void WalkAnimation(int anim, bool inverted)
	{
		AnimatedTextureExtendedUV controller = gameObject.GetComponent<AnimatedTextureExtendedUV>();
		controller.inverse = inverted;
		
		int startCol = 0;
		int startRow = 0;
		int numTilesX = 12;
		int numTilesY = 1;
		
		if(anim == 1)
		{
			numTilesY = 15;
		}
		
		controller.UpdateValues(startCol, startRow, numTilesY, numTilesX, anim);
	}
	
	public void StartWalkingWithDirection(int direction)
	{
		GetComponent<PassingObject>().direction = direction;
		if(direction == 1)
		{
			facingRight = false;
		}
		
		else
		{
			facingRight = true;
		}
		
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
