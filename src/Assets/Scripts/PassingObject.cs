/*
 * Moves an object along x at direction times speed units per second; Halt pauses it, and a
 * coroutine resumes it after the given seconds.
 */
using UnityEngine;
using System.Collections;

public class PassingObject : MonoBehaviour
{
	public int direction;
	public float speed;
	
	public bool halt;
	
	// Update is called once per frame
	void Update ()
	{
		if (!halt) {
			transform.Translate (direction * Vector3.right * speed * Time.deltaTime);
		}
	}
	
	public void Halt(float time) {
		halt = true;
		StartCoroutine (Resume (time));
	}
	
	IEnumerator Resume(float time) {
		yield return new WaitForSeconds(time);
		halt = false;
	}
}
