/*
 * Runs the in-level tutorial for levels 1 and 2 by hiding prompts, switching UI colliders off and
 * on, and pausing the game at prompt points. Awake publishes the instance through the static Obj.
 * Start finds the horizontal and vertical controls under UIcontrol.Obj and then picks a level
 * path. Level 1 waits 8 seconds, then calls Starthelp, which calls Helpcount1. Level 2 waits 7
 * seconds, then calls Level2help. Helpcount1 and Helpcount2 are public: each pauses the game,
 * shows a prompt, enables the matching collider and calls UIcontrol.Obj.Muteall.
 */
using UnityEngine;

public class Helplevel : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the instance that ran Awake last is the one kept.
	/// </summary>
	public static Helplevel Obj;
	
	public GameObject Accelobj;
	public GameObject Deaccelobj;
	
	public GameObject Turnobj;
	
	public GameObject	Showtutorialcollider;
	public GameObject Showtutimg;
	
	public GameObject Horizontalset;
	public GameObject Verticalset;
	[HideInInspector]
	public int 	Helpcount;
	public int	Levelnumber;
	// Use this for initialization
	void Awake(){
		Obj = this;
	}
	void Start () {
	
		if(UIcontrol.Obj){
		// Replaces the inspector references only when a UIcontrol instance exists.
		Horizontalset = UIcontrol.Obj.transform.FindChild("Horizontalset").FindChild("Horizontaltrack").gameObject;
		Verticalset = UIcontrol.Obj.transform.FindChild("Verticalset").FindChild("Verticalbutton").gameObject;
		}
		
	if(Levelnumber==1){	
		Level1help();	
	}
	
	if(Levelnumber==2){
		if(Horizontalset.GetComponent<Collider> () ){
		Horizontalset.GetComponent<Collider> ().enabled=false;
		}
		// Only the horizontal collider is disabled for the 7 seconds before Level2help runs.
		Invoke("Level2help",7f);	
	}
	}
	
	void Level1help(){
		
		Accelobj.SetActive(false);
		
		// Invoke runs on scaled time, so this 8 second delay stretches if timeScale changes first.
		Invoke("Starthelp",8f);
		
		if( Horizontalset.GetComponent<Collider> () ){
		Horizontalset.GetComponent<Collider> ().enabled=false;
		}
		
		if( Verticalset.GetComponent<Collider> () ){
		Verticalset.GetComponent<Collider> ().enabled=false;
		}
		
		if(Showtutorialcollider){
		Showtutorialcollider.SetActive(false);
		}
		
		if(Showtutimg){
		// The image is faded out almost at once, so it slides to x 5.925 (after a 2 second delay)
		// while invisible, until Showtutimgnow fades it in.
		iTween.FadeTo(Showtutimg,iTween.Hash("a",0,"time",0.001f));
		iTween.MoveTo(Showtutimg,iTween.Hash("x",5.925,"time",.5f,"delay",2f));
		}
		
	}
void Level2help(){
	Turnobj.SetActive(false);
	
	if( Horizontalset.GetComponent<Collider> () ){
		Horizontalset.GetComponent<Collider> ().enabled=false;
		}
		
		if( Verticalset.GetComponent<Collider> () ){
		Verticalset.GetComponent<Collider> ().enabled=true;
		}
		
		if(Showtutimg){
		iTween.FadeTo(Showtutimg,iTween.Hash("a",0,"time",0.001f));
		// Same hidden slide as level 1, but to x -4.
		iTween.MoveTo(Showtutimg,iTween.Hash("x",-4,"time",.5f,"delay",2f));
		}
		
		if(Showtutorialcollider){
		Showtutorialcollider.SetActive(true);
		}
}
	void Starthelp(){
		Helpcount1(Helpcount);
	}
	public void Helpcount1(int tempHelpcount){
		
		if(tempHelpcount==0){
			// A timeScale of 0 stops scaled-time timers such as Invoke until something restores
			// it.
			Time.timeScale=0;
			Accelobj.SetActive(true);
		
		if(Verticalset.GetComponent<Collider> () ){
		Verticalset.GetComponent<Collider> ().enabled=true;
		}
	
			UIcontrol.Obj.Muteall();
		}
		
		// Prompt 1 also hides the tutorial trigger that prompt 0 leaves alone.
		if(tempHelpcount==1){
			Time.timeScale=0;
		Deaccelobj.SetActive(true);
		
		if( Verticalset.GetComponent<Collider> () ){
		Verticalset.GetComponent<Collider> ().enabled=true;
		}
		
		if(Showtutorialcollider){
		Showtutorialcollider.SetActive(false);
		}
		UIcontrol.Obj.Muteall();
		}
		
	}
	
	
		public void Helpcount2(int tempHelpcount){
		
		// Prompt 0 here unlocks the horizontal control, while prompt 0 in Helpcount1 unlocks the
		// vertical one.
		if(tempHelpcount==0){
			Time.timeScale=0;
			
			Turnobj.SetActive(true);
			
			if( Horizontalset.GetComponent<Collider> () ){
			Horizontalset.GetComponent<Collider> ().enabled=true;
			}		
			UIcontrol.Obj.Muteall();
		}
		
		if(tempHelpcount==1){
			Time.timeScale=0;
		Deaccelobj.SetActive(true);
		
		if( Verticalset.GetComponent<Collider> () ){
		Verticalset.GetComponent<Collider> ().enabled=true;
		}
		
		UIcontrol.Obj.Muteall();
		}
		
	}
	
	public void Showtutimgnow(){
	if(Showtutimg){
		
		// Stops running tweens on the image first, so new fades do not overlap earlier ones; it
		// reaches 0.8 alpha in 0.5 seconds, then fades out after 2 seconds.
		iTween.Stop(Showtutimg);
		iTween.FadeTo(Showtutimg,iTween.Hash("a",0.8,"time",0.5f,"easetype","Linear"));
		iTween.FadeTo(Showtutimg,iTween.Hash("a",0,"time",0.5f,"delay",2f,"easetype","Linear"));
	}
	}
}
