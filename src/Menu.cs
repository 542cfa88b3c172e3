/*
 * Runs the main menu and the level picker. Update does two jobs with the same mouse input. Clicks
 * are raycast and matched to button objects by name, which slides panels with iTween and swaps the
 * background sprite. Drags scroll Levelset sideways, clamped between Minlimit and Maxlimit. A
 * release with no drag picks a level and loads the Loading scene.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
public string		Menugrp="***************************";
public GameObject	Title;
public GameObject	Playtbn;
public GameObject	Settingsbtn;
public GameObject	Achbtn;
public GameObject	Leadbtn;

public GameObject	Levelset;
public GameObject	Backbtn;

public GameObject	Bgimg;
public GameObject	Settingsbg;

public Camera		Cam;

/// <summary>
/// Pos1 and Pos2 hold the world x where the press started and where the pointer is now; Diff is
/// their difference.
/// </summary>
float	Pos1;
float	Pos2;
float	Diff;
float	Minlimit;
float	Maxlimit;
Vector3	Initialpos;
Vector3 Currentpos;
/// <summary>
/// Set on each press, cleared once a drag passes 0.1 world units; the drag code below moves
/// Levelset only while it is false.
/// </summary>
bool	Isreleased;
bool	Islevelopened;

public Sprite	Menubg;
public Sprite	Levelbg;

RaycastHit	hit;
Ray			ray;
	// Use this for initialization
	
	void Awake () {
	
	}
	
	void Start () {
		
	Menuup();	
	 // The level strip can scroll from x 0 back to x -59.
	 Minlimit = -59;
	 Maxlimit = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
			ray = Cam.ScreenPointToRay(Input.mousePosition);
		// Buttons are identified by object name, so renaming a scene object breaks its button.
		if(Physics.Raycast(ray,out hit,100)){
			if(hit.transform.name=="Play"){
			Levelsup();
				Menudown();
			}
			
			if(hit.transform.name=="Back"){
			Menuup();	
				Levelsdown();
				
				iTween.MoveTo(Levelset, iTween.Hash("x",20,"time",.5f,"easetype","Linear"));
			}
			
			if(hit.transform.name=="Settings"){
			Settingsup();
				Menudown();
			}
			if(hit.transform.name=="Home"){
			Settingsdown();	
			Menuup();
			}
			
		}
		}
		
		if(Input.GetMouseButtonDown(0)){
			// Drag positions come from this object's own Camera component, while the raycasts use
			// Cam.
			Pos1 = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition).x;
			Initialpos = Levelset.transform.position;
			Isreleased = true;
		}
		
		if(Input.GetMouseButton(0)){
			Pos2 = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition).x;
			
			Diff = Pos2 - Pos1;
			
			// A movement above 0.1 counts as a drag rather than a tap.
			if(Mathf.Abs(Diff)>.1f){
				Isreleased=false;
				CancelInvoke("Makereleased");
			}
			
		}
		
		if(Input.GetMouseButtonUp(0)){
			if(Mathf.Abs(Diff)>.1f){
				CancelInvoke("Makereleased");
				Invoke("Makereleased",1f);
			}
			else{
				
				ray = Cam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit,100)){
			if(hit.transform.name.Contains("Level") ){
				
				// For an object named Level12, Substring(5) gives 12, so the name becomes Level12.
				// The name must start with Level for this to work.
				Loading.Levelname = "Level"+hit.transform.name.Substring(5);
				
				Application.LoadLevel("Loading");
			}
		}
				
			}
			
			
			
		}
		
		
		if(!Isreleased&&Islevelopened){
			
			Currentpos = Levelset.transform.position;
			
			// Snaps the strip back inside the range if it was pushed outside it.
			if(Currentpos.x<Minlimit){
					Currentpos.x = Minlimit;
				Levelset.transform.position = Currentpos;
			}
			
			if(Currentpos.x>Maxlimit){
					Currentpos.x = Maxlimit;
				Levelset.transform.position = Currentpos;
			}
			
			// The drag is doubled. Example: Initialpos.x -10 and Diff 3 give -4, which is clamped
			// to the range; the Lerp at 5 times deltaTime then moves part of the way toward it
			// each frame.
			float	Temppos = Initialpos.x + Diff*2f;
			
			
	Temppos = Mathf.Clamp(Temppos,Minlimit,Maxlimit);	
	
	Levelset.transform.position= 
	Vector3.Lerp(Levelset.transform.position,new Vector3(Temppos,Initialpos.y,Initialpos.z),5f*Time.deltaTime);
		
		}
		
	}
	
	void Menuup(){
	iTween.MoveTo(Title, iTween.Hash("y",0,"time",1,"easetype","easeoutback"));
	iTween.MoveTo(Settingsbtn, iTween.Hash("y",4,"time",.7f,"delay",.75f,"easetype","easeoutback"));
	iTween.MoveTo(Achbtn, iTween.Hash("y",4,"time",.7f,"delay",.75f,"easetype","easeoutback"));
	iTween.MoveTo(Leadbtn, iTween.Hash("y",4,"time",.7f,"delay",.75f,"easetype","easeoutback"));
		
	iTween.MoveTo(Playtbn, iTween.Hash("y",-4,"time",1,"delay",.25f,"easetype","easeoutback"));
		
	}
	void Menudown(){
	iTween.MoveTo(Title, iTween.Hash("y",15,"time",.25f,"easetype","easeinback"));
	iTween.MoveTo(Settingsbtn, iTween.Hash("y",10,"time",.25f,"delay",0,"easetype","easeinback"));
	iTween.MoveTo(Achbtn, iTween.Hash("y",10,"time",.25f,"delay",0,"easetype","easeinback"));
	iTween.MoveTo(Leadbtn, iTween.Hash("y",10,"time",.25f,"delay",0,"easetype","easeinback"));
		
	iTween.MoveTo(Playtbn, iTween.Hash("y",-14,"time",.25f,"delay",0,"easetype","easeinback"));
		
	}
	
	void Levelsup(){
		
		Islevelopened = true;
		
		iTween.MoveTo(Levelset, iTween.Hash("x",0,"time",.5f,"easetype","Linear"));
		
		iTween.MoveTo(Backbtn, iTween.Hash("y",4,"time",.5f,"easetype","Linear"));
		
		// The level list and the settings screen share Levelbg; Levelsdown and Settingsdown put
		// back Menubg.
		Bgimg.GetComponent<SpriteRenderer>().sprite = Levelbg;
		
	}
	void Levelsdown(){
		
		Islevelopened = false;
		
		iTween.MoveTo(Backbtn, iTween.Hash("y",10,"time",.5f,"easetype","Linear"));
		
		Bgimg.GetComponent<SpriteRenderer>().sprite = Menubg;
	}
	
	void Settingsup(){
		
	iTween.MoveTo(Settingsbg, iTween.Hash("x",0,"time",1,"easetype","easeoutback"));
		
		Bgimg.GetComponent<SpriteRenderer>().sprite = Levelbg;
		
	}
	
	void Settingsdown(){
		
		Bgimg.GetComponent<SpriteRenderer>().sprite = Menubg;
		
		iTween.MoveTo(Settingsbg, iTween.Hash("x",-20,"time",.5f,"easetype","easeinback"));
		
	}
	
}
