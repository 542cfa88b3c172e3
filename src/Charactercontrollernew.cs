/*
 * Moves passengers onto and off the player's cart. Movepassengerstocart parents each passenger
 * whose Picknumber equals UIcontrol.Pickpoint to Engine.Obj and snaps it to the cart.
 * Allpassengerscrashed unparents every passenger riding that cart. Both need Engine.Obj to be set
 * already.
 */
using UnityEngine;

public class Charactercontrollernew : MonoBehaviour {
	public static Charactercontrollernew obj;
	void Awake()
	{
		obj=this;
	}
	public void Movepassengerstocart()
	{
		foreach(Characteranim Passenger in FindObjectsOfType<Characteranim>())
		{
			if(Passenger.Picknumber==UIcontrol.Pickpoint)
			{
				Passenger.transform.parent=Engine.Obj.transform;
				Passenger.transform.position=Engine.Obj.transform.position;
			}
		}
	}
	public void Allpassengerscrashed()
	{
		foreach(Characteranim Passenger in FindObjectsOfType<Characteranim>())
		{
			if(Passenger.transform.parent==Engine.Obj.transform)
				Passenger.transform.parent=null;
		}
	}
}
