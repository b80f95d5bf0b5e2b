/*
 * Plays a sprite-sheet animation by moving the main texture's offset and scale every frame. Update
 * passes the public grid fields to SetSpriteAnimation, which steps a private cell counter whenever
 * the time-based index rises and maps that cell to a place on the sheet. UpdateValues lets other
 * scripts switch to a new strip of cells, and a state different from lastState rewinds the counter
 * on the next frame. Setting inverse mirrors the sprite horizontally.
 */
using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour {
	
	public int colCount =4;
	public int rowCount =4;
	
	public int rowNumber = 0; // 0 Indexed
	public int colNumber = 0; // 0 Indexed
	public int totalCells = 4;
	
	private bool resetIndex = false; 
	public bool inverse = false; 
	public int fps = 10;
	
	  
	private int myIndex=0;
	private int lastIndex = 0;
	public int lastState = 0;
	private float resettingTime =0;
	
	
	private Vector2 off = new Vector2(0,0);
	
	private bool playOnce = true;
	
	private int animLength = 12;
	
	
	
	
	/// <summary>
	/// Rows added below rowNumber each time the strip runs past the end of a texture row; set back
	/// to 0 whenever the counter is at cell 0.
	/// </summary>
	private int extraRow= 0;
	private bool extraRowFlag = false;
	
	private bool alignedExtraRowFlag = false;
	

	
	Vector2 offset;
	
	void Update(){
		
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps );
		
	}
	
	void SetSpriteAnimation( int colCount ,  int rowCount ,  int rowNumber ,  int colNumber ,  int totalCells ,int fps){
		
			// Time-based frame number; e.g. at Time.time 1.25 s with fps 10 this is 12, and with
			// totalCells 8 it wraps to 4.
			int index = (int)(Time.time * fps);
			index = index % totalCells;
			
			// resetIndex is set by UpdateValues on a state change, so this frame shows cell 0
			// instead of advancing.
			if(resetIndex)
			{
				
				resetIndex = false;
				myIndex = 0;
				extraRow = 0;
				
			}
			
			
			
			
			
			else{
				// The counter moves one cell at a time, only when the wrapped index grows, so it
				// never skips cells; on the frame the index wraps back to 0 it holds.
				if(index > lastIndex){
				myIndex++;
				myIndex = myIndex % totalCells;
				}
			}
		
			
			
			
			
			
		// Size of every cell
	   

		lastIndex = index;
			
		float sizeX = 1.0f / colCount;
    	float sizeY = 1.0f / rowCount;
		Vector2 size =  new Vector2(sizeX,sizeY);
		
		
		if(myIndex == 0)
		{
			extraRow = 0;
		}
		
		
		// Cells run left to right; with colCount 4, myIndex 6 is column 2.
		int colIndex =myIndex % colCount;
	    int rowIndex =myIndex / colCount; //integer division
		
		
		// split into horizontal and vertical index
		
		//Convert to Texture space
		float u = ((colIndex+colNumber ))* size.x;
		
		// Each time the column wraps to 0 after the first cell, the strip drops one row; the
		// aligned flag keeps this to one step while the same cell lasts over several frames.
		if((colIndex == 0) && (myIndex != 0) && alignedExtraRowFlag == false)
		{
			extraRow++;
			alignedExtraRowFlag = true;
		}
		
		if(colIndex != 0)
		{
			alignedExtraRowFlag = false;
		}
		
		
		
		
	    // When colNumber pushes u off the right edge it wraps left and the row drops once, guarded
	    // by extraRowFlag; e.g. 4 columns, colNumber 3 and colIndex 1 give u = 1, reset to 0.
	    if(u == 1)
		{
			u = 0;
			
			
			if(extraRowFlag == false)
			{
				extraRow++;
				extraRowFlag = true;
			}
		}
		
		else if(u > 1)
		{
			u--;
			
		}
		
		else
		{
			extraRowFlag = false;
			
		}
		
		
		// Shifts the offset one cell right; with the negative scale set below, the cell is sampled
		// right to left.
		if(inverse == true)
		{
			u = u + sizeX;
		}
		
		
			
		
	    // v counts down from the top: row 0 starts at 1 - sizeY, and each start row and extra row
	    // lowers it one cell; 4 rows, rowNumber 1 and extraRow 1 give 0.25.
	    float v = (1.0f - size.y) - (rowNumber * size.y );
		
		v = v - (extraRow * size.y);
		
	    Vector2 offset = new Vector2(u,v);
		
		
		
		renderer.material.SetTextureOffset ("_MainTex", offset);
		
		
		if(inverse == true)
		{
			size.x = -size.x;
		}
		
		
		renderer.material.SetTextureScale ("_MainTex", size);
		
		
		}
		
		/// <summary>
		/// Takes effect on the next Update; the counter only rewinds when state differs from
		/// lastState, so the same state changes the strip without restarting it.
		/// </summary>
		public void UpdateValues(int rowStart, int colStart, int length, int fpss, int state){
			
			
			rowNumber = rowStart;
			colNumber = colStart;
			totalCells = length;
			fps = fpss;
			if(state!=lastState){
				resetIndex = true;
				lastState = state;
				resettingTime = Time.time;
			}
			
		}
		
		
		
		
	
}
