/*
 * Once a second, casts a ray up to 3 units down from this hidden object to tell whether the cart
 * is on track. A hit on layer 9 or on an object named Base resumes the engine and restores the
 * saved camera view. Anything else, or no hit, stops polling, stops the engine, crashes the
 * passengers, switches to camera view 5 and schedules Checklevelfail three seconds later.
 */
using UnityEngine;

public class Checktrack : MonoBehaviour {
	int Prevcam;
	LayerMask _maskval;
	RaycastHit hit;
	void Start () {
		if(GetComponent<Renderer>())
			GetComponent<Renderer>().enabled=false;
		_maskval = 10496;
		// Inverting the mask makes the ray hit every layer except those set in the constant.
		_maskval =~ _maskval;
		InvokeRepeating("Checktracknow",1.0f,1.0f);
	}
	void Checktracknow()
	{
		if(Camfollow.Obj.Camview != 5)
			Prevcam = Camfollow.Obj.Camview;
		if(Physics.Raycast(transform.position,-transform.up,out hit,3.0f,_maskval))
		{
			if(hit.transform.gameObject.layer == 9 || hit.transform.name == "Base")
			{
				CancelInvoke("Checklevelfail");
				Engine.Obj.Isstop = false;
				Camfollow.Obj.Camview = Prevcam;
			}
			else
			{
				print("Off track" + hit.transform.name + " " + hit.transform.gameObject.layer);
				CancelInvoke("Checktracknow");
				CancelInvoke("Checklevelfail");
				Invoke("Checklevelfail",3.0f);
				// The Isstop guard disables the wheels and schedules Ignorelayer only once per
				// stop.
				if(!Engine.Obj.Isstop)
				{
					Engine.Obj.Disablealldownwheels();
					Engine.Obj.Isstop = true;
					Invoke("Ignorelayer",1.0f);
				}
				Camfollow.Obj.Camview = 5;
				if(Charactercontrollernew.obj)
				{
					Charactercontrollernew.obj.Allpassengerscrashed();
				}
			}
		}
		else
		{
			CancelInvoke("Checktracknow");
			CancelInvoke("Checklevelfail");
			Invoke("Checklevelfail",3.0f);
			if(!Engine.Obj.Isstop)
			{
				Engine.Obj.Disablealldownwheels();
				Engine.Obj.Isstop = true;
				Invoke("Ignorelayer",1.0f);
			}
			Prevcam = Camfollow.Obj.Camview;
			Camfollow.Obj.Camview = 5;
			if(Charactercontrollernew.obj)
			{
				Charactercontrollernew.obj.Allpassengerscrashed();
			}
		}
	}
	void OnTriggerExit(Collider col)
	{
	}
	void OnTriggerEnter(Collider col)
	{
	}
	void Checklevelfail()
	{
		// Rechecks once. While still off track, that call reschedules this method, so damage
		// repeats every three seconds; otherwise polling resumes.
		Checktracknow();
		if(Engine.Obj.Isstop)
		{
			Engine.Obj.Damagecart(false,5);
		}
		else
			InvokeRepeating("Checktracknow",1.0f,1.0f);
	}
	void Ignorelayer()
	{
		Physics.IgnoreLayerCollision(8,14);
	}
}
