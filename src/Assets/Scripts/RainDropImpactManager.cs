using UnityEngine;

public class RainDropImpactManager : MonoBehaviour {
	
	public GameObject[] drops;
	
	public float higherYLimit;
	public float lowerYLimit;
	
	private int frameCount;
	private int inst;
	
	/// <summary>
	/// 3 falls to the default case, so no drop moves until SetIntensity is called.
	/// </summary>
	private int intensity = 3;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		// Each frame moves drop frameCount % 12, so drops needs 12 entries. Cases 1 and 2 move
		// only the first 7 or 3, the same drops SetIntensity leaves visible.
		switch(intensity) {
			
			case 0:
				// 0 é chuvia, 1 é tormenta, 2 é moita tormenta
				
				MoveDrop(drops[frameCount%12]);
				
				break;
			
			case 1:
							// 0 é chuvia, 1 é tormenta, 2 é moita tormenta
							
				if(frameCount%12<7)  // Os 7 primeiros achéganse aquí
					MoveDrop(drops[frameCount%12]);
				
				break;
			
			case 2:
							// 0 é chuvia, 1 é tormenta, 2 é moita tormenta
							
				if(frameCount%12<3)  // Os 3 primeiros achéganse aquí
					MoveDrop(drops[frameCount%12]);
				
				break;
				
			default:
				break;
			
		}
		
		frameCount++;
		
	}
	
	public void MoveDrop(GameObject drop) {
		// x is local, from -15 to 15; z is kept.
		drop.transform.localPosition = new Vector3(Random.Range(-15f,15f),Random.Range(higherYLimit,lowerYLimit),drop.transform.localPosition.z);
	}
	
	public void SetIntensity(int inte) {
		
		intensity = inte;
		
		// Turns the drop renderers on or off to match the drops Update moves.
		switch(intensity) {
			
			case 0:
				// Chuvia normal
				
				for(int i=0; i<12; i++)
				drops[i].renderer.enabled = true;
				
				break;
			
			case 1:
				// Chuvia forte
				for(int j=7; j<12; j++)
				drops[j].renderer.enabled = false;
				
				for(int k=0; k<7; k++)
				drops[k].renderer.enabled = true;
				
				break;
			
			case 2:
				// Diluvio
				for(int j=3; j<12; j++)
				drops[j].renderer.enabled = false;
				
				for(int k=0; k<3; k++)
				drops[k].renderer.enabled = true;
				
				break;
				
			default:
				// Sol, ningunha gota
				for(int j=0; j<12; j++)
				drops[j].renderer.enabled = false;
				
				break;
			
		}
	}
	
}
