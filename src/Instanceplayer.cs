using UnityEngine;

public class Instanceplayer : MonoBehaviour {
	
public GameObject	[]Engines;
	
	// Use this for initialization
	void Awake () {
	
		//save point
		if(UIcontrol.Savepointpos != Vector3.zero){
			
			GameObject	Temp;		
		Temp=(GameObject)Instantiate(Engines[Menupage.Engineselected],UIcontrol.Savepointpos,Quaternion.Euler(UIcontrol.Savepointrot));
		}
		else{
			
		GameObject	TempPlr;		
		TempPlr=(GameObject)Instantiate(Engines[Menupage.Engineselected],transform.position,transform.rotation);
		}
		
		
	}

}
