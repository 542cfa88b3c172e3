/*
 * Reacts to the cart's trigger and collision contacts by changing state on the shared Engine,
 * Camfollow, UIcontrol and Helplevel instances. Obstacle and torpedo triggers and solid obstacle
 * hits are handled for every instance, while the remaining trigger tags apply only when Isengine
 * is set. Entering a finish point schedules Checkfinish 3 seconds later. Checkfinish advances the
 * level target count and then either ends the level, loading the completion scene after 5 seconds,
 * or pans the camera to Pickpos and calls Startagain after 6 seconds to restore the saved camera
 * and open the gate.
 */
using UnityEngine;
 using System;

public class Engineref : MonoBehaviour {
	Engine _engineref;
	public bool Isengine;
	public GameObject Jointobject;
	public GameObject Positions;
	public Camfollow _camscriptref;
	GameObject Finishpointparent;
	int Prevcamvalue;
	Vector3 Prevpos,Prevrot;

	// Use this for initialization
	 void Start () {
		// Takes the shared Engine and Camfollow instances when they exist; otherwise _engineref
		// stays null and the inspector value of _camscriptref is kept.
		if(Engine.Obj)
		{
			_engineref=Engine.Obj;
		}
		if(Camfollow.Obj)
		{
			_camscriptref=Camfollow.Obj;
		}
	}
	 void OnTriggerExit(Collider col)
	{
		// Only the engine instance clears Triggerobj, undoing what OnTriggerEnter set when the
		// cart entered the same Changetrack trigger.
		if(!Isengine)return;
		if((col.transform.tag=="Changetrack"&&col.gameObject.GetComponent<Changetrack>()))
		{
			_engineref.Triggerobj=null;
		}
	}
	void OnTriggerEnter (Collider col)
	{
		if(col.transform.tag=="Obstacle")
		{
			print("Crashed now...");
			// Once the obstacle's collider is solid, further contact with it arrives through
			// OnCollisionEnter rather than as a trigger.
			col.transform.GetComponent<Collider>().isTrigger=false;
			_engineref.Damagecart(false,5);
			if(Charactercontrollernew.obj)
			{
				Charactercontrollernew.obj.Allpassengerscrashed();
			}
			print("Crashed now..trig");
			// An AIengine2 on the obstacle's parent is halted by clearing its Isstart flag.
			if(col.transform.parent.GetComponent<AIengine2>())
				col.transform.parent.GetComponent<AIengine2>().Isstart=false;
		}
		if(col.transform.name.Contains("Torpedo")&&col.transform.GetComponent<AudioSource>())
		{
			col.transform.GetComponent<AudioSource>().Play();
		}
		// Everything below runs only for the engine instance; the checks above apply to every
		// instance.
		if(!Isengine)return;
		if(col.transform.tag=="Savepoint"&&Isengine)
		{
			// The trigger's pose becomes the static save point before UIcontrol is notified.
			UIcontrol.Savepointpos=col.transform.position;
			UIcontrol.Savepointrot=col.transform.eulerAngles;
			UIcontrol.Obj.Savepointreached();
		}
		if(col.transform.tag=="Changetrack"&&col.gameObject.GetComponent<Changetrack>())
		{
			_engineref.Triggerobj=col.gameObject;
		}
		if(col.transform.tag=="Longview")
		{
			// Longcamview is set to 1 here and to 2 or 3 by the Camviewchange tags below.
			Camfollow.Iscamlong=true;
			_camscriptref.Longcamview=1;
			_camscriptref.Longcampos=col.transform.FindChild("Campos").gameObject;
		}
		if(col.transform.tag=="Normalview")
		{
			Camfollow.Iscamlong=false;
			_camscriptref.Longcampos=null;
		}
		if(col.transform.tag=="Camviewchange1")
		{
			Camfollow.Iscamlong=true;
			_camscriptref.Longcamview=2;
			// Cancelling first restarts the timer: entering Camviewchange1 and then Camviewchange2
			// 3 seconds later clears Iscamlong 6 seconds after the second trigger, not the first.
			CancelInvoke("Resetcam");
			Invoke("Resetcam",6);
		}
		if(col.transform.tag=="Camviewchange2")
		{
			Camfollow.Iscamlong=true;
			_camscriptref.Longcamview=3;
			CancelInvoke("Resetcam");
			Invoke("Resetcam",6);
		}
		if(col.transform.tag=="Finishpoint")
		{
			// The trigger is deactivated so it fires only once, and its parent is kept so
			// Checkfinish and Startagain can find the Gate and Cartobj children.
			Invoke("Checkfinish",3);
			Finishpointparent=col.transform.parent.gameObject;
			col.gameObject.SetActive(false);
		}
		if(col.transform.name=="Brakenow")
		{
			_engineref.Resetcart(true);
		}
		if(col.transform.tag=="AIstarttrigger")
		{
			if(col.transform.parent.GetComponent<AIengine2>())
				col.transform.parent.GetComponent<AIengine2>().Startnow();
			if(col.transform.parent.GetComponent<AIengine>())
				col.transform.parent.GetComponent<AIengine>().Startnow();
		}
		// Tutorial step that applies only in level 1 at help count 1, and also sets Speed to 100
		// and Maxspeed to 50.
		if(col.transform.name=="Braketrigger"&&Helplevel.Obj&&Helplevel.Obj.Levelnumber==1&&Helplevel.Obj.Helpcount==1)
		{
			Helplevel.Obj.Helpcount1(1);
			_engineref.Speed=100;
			_engineref.Maxspeed=50;
		}
		if(col.transform.name=="Turntrigger"&&Helplevel.Obj&&Helplevel.Obj.Levelnumber==2&&Helplevel.Obj.Helpcount==0)
		{
			Helplevel.Obj.Helpcount2(0);
			if(Helplevel.Obj.Showtutorialcollider)
				Helplevel.Obj.Showtutorialcollider.SetActive(false);
		}
		if(col.transform.tag=="Passobject")
		{
			// Pass sounds play only while Enginespeed is above 10.
			if(_engineref.Enginespeed>10&&col.transform.GetComponent<AudioSource>())
			{
				col.transform.GetComponent<AudioSource>().Play();
			}
		}
	}
	void OnCollisionEnter (Collision coll)
	{
		if(coll.transform.tag=="Obstacle")
		{
			// The crash sound starts only if it isn't already playing and the cart isn't already
			// crashed, but damage and the passenger crash apply on every obstacle hit.
			if(!_engineref.Crashsound.isPlaying&&!_engineref.Iscrashed)
			{
				_engineref.Crashsound.clip=_engineref.Crashsoundclip;
				_engineref.Crashsound.Play();
			}
			_engineref.Damagecart(false,5);
			if(Charactercontrollernew.obj)
			{
				Charactercontrollernew.obj.Allpassengerscrashed();
			}
		}
	}
	void Checkfinish()
	{
		// A stopped or crashed cart skips the finish, so a second call while Isstop is set does
		// not advance the count again.
		if(_engineref.Isstop||_engineref.Iscrashed)
			return;

		UIcontrol.Obj.Checkleveltarget++;
		UIcontrol.Leveltargetsaved=UIcontrol.Obj.Checkleveltarget;
		UIcontrol.Pickpoint=UIcontrol.Obj.Checkleveltarget;
		// The camera view and pose are saved here so that Startagain can restore them after the
		// pause.
		Prevcamvalue=_camscriptref.Camview;
		_camscriptref.Camview=60;
		_engineref.Isstop=true;
		Prevpos=_camscriptref.transform.position;
		Prevrot=_camscriptref.transform.eulerAngles;
		
		// Example: with Leveltarget 3, the first two finishes take the else branch and the third
		// completes the level.
		if(UIcontrol.Obj.Checkleveltarget==UIcontrol.Obj.Leveltarget)
		{
			UIcontrol.Obj.Islevelcomplete=true;
			_camscriptref.Camview=7;
			// Menupage.Levelselected counts from 1, so level 1 reads Totaltimervalues[0].
			Levelcomplete.Gametimer=UIcontrol.Obj.Totaltimervalues[Menupage.Levelselected-1];
			Levelcomplete.Finishtimer=UIcontrol.Obj.Timervalue;
			UIcontrol.Obj.Stoptimer();
			UIcontrol.Obj.Horizontalset.SetActive(false);
			UIcontrol.Obj.Verticalset.SetActive(false);
			UIcontrol.Obj.Controlset.SetActive(false);
			UIcontrol.Obj.Timertext.gameObject.SetActive(false);
			UIcontrol.Obj.Pausebtn.SetActive(false);
			Invoke("Showlevelcomplete",5);
		}
		else
		{
			
			Invoke("Startagain",6);
			
			if(Charactercontrollernew.obj)
			{
				Charactercontrollernew.obj.Movepassengerstocart();
			}
			// Running tweens are stopped first so that earlier camera tweens don't compete with
			// the 2-second move to Pickpos.
			iTween.Stop(_camscriptref.gameObject);
				iTween.RotateTo(_camscriptref.gameObject,  iTween.Hash ("rotation" ,_camscriptref.Pickpos.transform.eulerAngles, "time" , 2, "easetype", "Linear","islocal",true));
					iTween.MoveTo(_camscriptref.gameObject,  iTween.Hash ("position" ,_camscriptref.Pickpos.transform.position, "time" , 2, "easetype", "Linear","islocal",true));
		}
		// Resetcart(true) runs in both branches, and Startagain later calls Resetcart(false).
		_engineref.Resetcart(true);
		if(Finishpointparent&&Finishpointparent.transform.FindChild("Cartobj"))
		{
			Finishpointparent.transform.FindChild("Cartobj").gameObject.SetActive(false);
		}

	
	}
	void Startagain()
	{
		_camscriptref.Camview=Prevcamvalue;
		_engineref.Isstop=false;
			iTween.MoveTo(_camscriptref.gameObject,  iTween.Hash ("position" ,Prevpos, "time" , 1, "easetype", "Linear","islocal",true));
	iTween.RotateTo(_camscriptref.gameObject,  iTween.Hash ("rotation" ,Prevrot, "time" , 1, "easetype", "Linear","islocal",true));
		_engineref.Resetcart(false);
		if(Finishpointparent)
		{
			// The gate's child collider is disabled, then the gate rotates to -80 on local z after
			// a 2-second delay.
			if(Finishpointparent.transform.FindChild("Gate")&&Finishpointparent.transform.FindChild("Gate").GetComponentInChildren<Collider>())
				Finishpointparent.transform.FindChild("Gate").GetComponentInChildren<Collider>().enabled=false;
			if(Finishpointparent.transform.FindChild("Gate"))
			{


				iTween.RotateTo(Finishpointparent.transform.FindChild("Gate").gameObject,  iTween.Hash ("z" ,-80, "time" , 1,"delay",2, "islocal",true));
			}
			if(Finishpointparent.transform.FindChild("Cartobj"))
			{
				Finishpointparent.transform.FindChild("Cartobj").gameObject.SetActive(false);
			}
		}

	}
	void Resetcam()
	{
		Camfollow.Iscamlong=false;
	}


	public void Levelfailednow()
	{
		// Hides the driving controls and the timer, then shows the fail screen through UIcontrol 2
		// seconds later.
		UIcontrol.Obj.Horizontalset.SetActive(false);
		UIcontrol.Obj.Verticalset.SetActive(false);
		UIcontrol.Obj.Controlset.SetActive(false);
		UIcontrol.Obj.Timertext.gameObject.SetActive(false);
		UIcontrol.Obj.Pausebtn.SetActive(false);
		Invoke("Showlevelfail",2);
	}
	void Showlevelfail()
	{
		UIcontrol.Obj.Showlevelfailnow();
	}
	void Showlevelcomplete()
	{
		// Loads the scene named Levelcomplete in place of the current one.
		Application.LoadLevel("Levelcomplete");
	}
	void Showcrashpos()
	{
		Time.timeScale=1;
	}
}
