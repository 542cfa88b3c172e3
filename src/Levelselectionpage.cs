/*
 * Runs the level-select screen. Start reads the unlocked-level count from PlayerPrefs, creating it
 * as 1 when absent. It labels each level from its child name, hides locks and enables colliders
 * for the first N levels, then hides the panel. Each frame a horizontal mouse drag scrolls
 * Levelset between -70 and 0. A tap with no drag raycasts a level, stores its number in
 * Menupage.Levelselected and Loading.Levelname, and opens the upgrade page. Levelsup and
 * Levelsdown fade Allobjs in or out, and Enablenow toggles Levelset and Maskcam a quarter second
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Levelselectionpage : MonoBehaviour 
{
	//------------------------//
	public GameObject Levelsobj;
	public GameObject Levelset;
	public GameObject Maskcam;
	[HideInInspector]
	public List<GameObject> Lockobj;
	[HideInInspector]
	public List<GameObject> Allevels;
	/// <summary>
	/// PlayerPrefs key holding how many levels are open; a value of 3 opens indices 0, 1 and 2.
	/// </summary>
	public static string Levelsunlocked="Levelsunlocked1";
	public GameObject[] Allobjs;
	/// <summary>
	/// Assigned in Awake so other pages, such as Menupage, can reach this instance before any Start
	/// runs.
	/// </summary>
	public static Levelselectionpage Obj;
	public Camera Cam;
	//------------------------//
	float 		Pos1;
	float 		Pos2;
	/// <summary>
	/// Current drag distance in world x units (Pos2 - Pos1); it keeps its last value after release,
	/// where it decides between drag and tap.
	/// </summary>
	float 		Diff;
	float 	    Minlimit;
	float 		Maxlimit;
	Vector3 	Initialpos;
	Vector3 	Currentpos;
	/// <summary>
	/// False while a drag is scrolling the list; scrolling code only runs when this is false and
	/// the page is open.
	/// </summary>
	bool Isreleased;
	bool Islevelopened;
	RaycastHit 	hit;
	Ray 		ray;
	//------------------------//
	#region Awake
	void Awake () 
	{
		Obj = this;
	}
	#endregion
	//------------------------//
	#region Start
	void Start () 
	{
		// Creating the key guarantees GetInt returns at least 1, so the first level is always
		// open.
		if (!PlayerPrefs.HasKey(Levelsunlocked)) 
		{
			PlayerPrefs.SetInt(Levelsunlocked,1);
		}
		foreach (Transform child in Levelsobj.transform) 
		{
			Allevels.Add(child.gameObject);
			
			if(child.FindChild("Levelnumber") && child.FindChild("Levelnumber").GetComponentInChildren<TextMesh>())
			{
				// Substring(5) drops the first five characters, so a child named "Level12" shows
				// "12".
				child.FindChild("Levelnumber").GetComponentInChildren<TextMesh>().text=child.name.Substring(5);
			}
			
			if(child.FindChild("Lock"))
			{
				Lockobj.Add(child.FindChild("Lock").gameObject);
			}
		}
		for (int i=0; i<Lockobj.Count; i++) 
		{
			if(i<=(PlayerPrefs.GetInt(Levelsunlocked)-1))
			{
				Lockobj[i].SetActive(false);
			}
			else
			{
				Lockobj[i].SetActive(true);
			}
		}
		for (int i=0; i<Allevels.Count; i++) 
		{
			if(i<=(PlayerPrefs.GetInt(Levelsunlocked)-1))
			{
				if(Allevels[i].GetComponent<Collider>())
				{
					Allevels[i].GetComponent<Collider>().enabled=true;
				}
			}
			else
			{
				if(Allevels[i].GetComponent<Collider>())
				{
					Allevels[i].GetComponent<Collider>().enabled=false;
				}
			}
		}
		Minlimit =-70;
		Maxlimit = 0;
		//------------------------//
		for (int i=0; i<Allobjs.Length; i++) 
		{
			// Near-instant fade to alpha 0 so the page starts invisible until Levelsup fades it
			// in.
			iTween.FadeTo(Allobjs[i], iTween.Hash("a",0,"time",0.01));
		}
		//------------------------//
		Levelset.SetActive(false);
		Maskcam.SetActive(false);
	}
	#endregion
	//------------------------//
	#region Update
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			Pos1 = Cam.ScreenToWorldPoint(Input.mousePosition).x;
			Initialpos =Levelset.transform.position;
			Isreleased=true;
		}
		if(Input.GetMouseButton(0))
		{
			Pos2 = Cam.ScreenToWorldPoint(Input.mousePosition).x;
			Diff=Pos2-Pos1;
			if(Mathf.Abs(Diff)>0.1f)
			{
				Isreleased=false;
				// A drag past 0.1 world units cancels any pending Makereleased so scrolling
				// continues if the user drags again within a second.
				CancelInvoke("Makereleased");
			}
		}
		if(Input.GetMouseButtonUp(0)) 
		{
			if(Mathf.Abs(Diff)>0.1f)
			{
				CancelInvoke("Makereleased");
				// After a drag, scrolling keeps easing toward the target for one more second
				// before Makereleased stops it.
				Invoke("Makereleased",1);
			}
			else
			{
				// A release with less than 0.1 movement counts as a tap on a level.
				ray= Cam.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray,out hit,100.0f))
				{
					if(hit.transform.name.Contains("Level"))
					{
						Menupage.Levelselected=int.Parse(hit.transform.name.Substring(5));
						Loading.Levelname="Level"+hit.transform.name.Substring(5);
						if(Upgradepage.Obj)
						{
							Upgradepage.Obj.Invoke("Upgradeup",1);
							this.Levelsdown();
							Menupage.obj.Playbtnsound();
						}
					}
				}
			}
		}
		
		if(!Isreleased && Islevelopened)
		{
			Currentpos =Levelset.transform.position;
			if(Currentpos.x <Minlimit)
			{
				Currentpos.x=Minlimit;
				Levelset.transform.position=Currentpos;
			}
			if(Currentpos.x>Maxlimit)
			{
				Currentpos.x=Maxlimit;
				Levelset.transform.position=Currentpos;
			}
			// Target x is the start position plus twice the drag. For example, a start of -10 with
			// a drag of 3 gives -4, and a drag of -40 gives -90, which is clamped to -70. Lerp
			// then covers 5*deltaTime of the remaining gap each frame.
			float mtemp=Initialpos.x +((Diff*2));
            mtemp=Mathf.Clamp(mtemp,Minlimit,Maxlimit);
            Levelset.transform.position= Vector3.Lerp(Levelset.transform.position,
			                                          new Vector3(mtemp,Initialpos.y, Initialpos.z),5*Time.deltaTime);
		}
	}
	#endregion
	//------------------------//
	public void Levelsup () 
	{
		Islevelopened=true;
		// Fade-ins are staggered 0.05 s apart, so four items start at 0, 0.05, 0.1 and 0.15 s.
		iTween.MoveTo(this.gameObject, iTween.Hash("y",0,"time",0.1,"easetype","Linear"));
		StartCoroutine (Enablenow(true));
		float Count=0;
		for (int i=0; i<Allobjs.Length; i++) 
		{
			iTween.FadeTo(Allobjs[i], iTween.Hash("a",1,"time",0.15,"delay",Count,"easetype","Linear"));
			Count+=0.05f;
		}
	}
	public void Levelsdown () 
	{
		Islevelopened=false;
		float Count=0;
		// Allobjs must be non-empty. Item 0 fades last at 0.75 s, while the loop, which stops
		// before index 0, fades the rest in reverse order 0.01 s apart.
		iTween.FadeTo(Allobjs[0], iTween.Hash("a",0,"time",0.15,"delay",0.75,"easetype","Linear"));
		
		for (int i=Allobjs.Length-1; i>0; i--) 
		{
			iTween.FadeTo(Allobjs[i], iTween.Hash("a",0,"time",0.1,"delay",Count,"easetype","Linear"));
			Count+=0.01f;
		}
		iTween.MoveTo(this.gameObject, iTween.Hash("y",15,"time",0.1,"delay",1f,"easetype","Linear"));
		StartCoroutine (Enablenow(false));
	}
	#region CalculateReleaseFromScroll
	void Makereleased()
	{
		Isreleased=true;
	}
	#endregion
	//------------------------//
	#region Enable
	IEnumerator Enablenow (bool Status) 
	{
		yield return new WaitForSeconds(0.25f);
		// Resets Levelset to local x 0, so the list opens at its start every time, before showing
		// or hiding it.
		iTween.MoveTo(Levelset, iTween.Hash("x",0,"time",0.01,"easetype","Linear","islocal",true));
		Levelset.SetActive(Status);
		Maskcam.SetActive(Status);
	}
	#endregion
	//------------------------//
	#region Checkunlockedlevels
	public void Checklevelsunlock () 
	{
		for (int i=0; i<Lockobj.Count; i++) 
		{
			if(i<=(PlayerPrefs.GetInt(Levelsunlocked)-1))
			{
				Lockobj[i].SetActive(false);
			}
			else
			{
				Lockobj[i].SetActive(true);
			}
		}
		for (int i=0; i<Allevels.Count; i++) 
		{
			if(i<=(PlayerPrefs.GetInt(Levelsunlocked)-1))
			{
				if(Allevels[i].GetComponent<Collider>())
				{
					Allevels[i].GetComponent<Collider>().enabled=true;
				}
			}
			else
			{
				if(Allevels[i].GetComponent<Collider>())
				{
					Allevels[i].GetComponent<Collider>().enabled=false;
				}
			}
		}
		if(Storepage.Obj)
		{
			Storepage.Obj.Checkbtns ();
		}
	}
	#endregion
	//------------------------//
}
