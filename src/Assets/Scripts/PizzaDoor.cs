/*
 * Clickable door that asks the parent PizzaSystem to start a new delivery order.
 */
using UnityEngine;

public class PizzaDoor : MonoBehaviour {
	
	private PizzaSystem pizzaSystem;
	
	// Use this for initialization
	void Start () {
		pizzaSystem = transform.parent.GetComponent<PizzaSystem>();
	}
	
	public void Exe() {
		pizzaSystem.NewOrder();
	}
	
}
