/*
 * Using the door completes the PizzaSystem order on the parent when waitingForPizza is set and
 * reports a wrong order otherwise; Reset clears the flag.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	
	public bool waitingForPizza = false;
	
	public string streetName;
	public int number;
	
	private PizzaSystem pizzaSystem;
	
	// Use this for initialization
	void Start () {
		pizzaSystem = transform.parent.GetComponent<PizzaSystem>();
	}
	
	public void Exe(){
		if(waitingForPizza){
			pizzaSystem.CompleteOrder();
		}else{
			pizzaSystem.WrongOrder();
		}
	}
	
	public void Reset(){
		waitingForPizza = false;
	}
	
}
