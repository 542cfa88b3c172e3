/*
 * Moves its object along its own forward axis at Speed units per second, but only once Startnow
 * has been called.
 */
using UnityEngine;

public class AIengine : MonoBehaviour {
	public bool Isstart;
	public float Speed=5;
	public void Startnow()
	{
		Isstart=true;
	}
	void Update()
	{
		if(Isstart)
			transform.position+=transform.forward*Speed*Time.deltaTime;
	}
}
