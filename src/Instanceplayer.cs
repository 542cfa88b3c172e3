/*
 * Spawns the engine chosen in Menupage.Engineselected at the stored save point, or at this marker
 * when the save point is Vector3.zero.
 */
using UnityEngine;

public class Instanceplayer : MonoBehaviour {
	
public GameObject	[]Engines;
	
	// Use this for initialization
	void Awake () {
	
		//save point
		if(UIcontrol.Savepointpos != Vector3.zero){
			
		Instantiate(Engines[Menupage.Engineselected],UIcontrol.Savepointpos,Quaternion.Euler(UIcontrol.Savepointrot));
		}
		else{
			
		Instantiate(Engines[Menupage.Engineselected],transform.position,transform.rotation);
		}
		
		
	}

}
