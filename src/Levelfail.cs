/*
 * Drives the level-fail panel. Awake makes every object in Allobjs invisible. Each OnEnable snaps
 * the panel to y 0, fades those objects in one after another, and after gameConfigs.LfAdDelay
 * seconds calls gameConfigs.mee.runActions with the level-fail page.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour {
public GameObject	[]Allobjs;

public GameObject	Levelfailtitle;
public Sprite		Timeuptitle;
	// Use this for initialization
	void Awake () {
	
		for(int t=0;t<Allobjs.Length;t++){
			iTween.FadeTo(Allobjs[t],iTween.Hash("a",0,"time",.01f));
		}
		
	}
	
	public void Settexturenow(){
		if(Levelfailtitle&&Levelfailtitle.GetComponent<SpriteRenderer>()){
			Levelfailtitle.GetComponent<SpriteRenderer>().sprite=Timeuptitle;
		}
	}
	
	void OnEnable(){
	
	Levelfailup();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Levelfailup(){
	iTween.MoveTo(gameObject,iTween.Hash("y",0,"time",.05f,"easetype","Linear"));
	
	float tempdelay=0f;
	
	for(int t=0;t<Allobjs.Length;t++){
		// Each fade takes 0.15 seconds and starts 0.15 seconds after the previous one, so the
		// third object starts at a delay of 0.30.
		iTween.FadeTo(Allobjs[t],iTween.Hash("a",1,"time",.15f,"delay",tempdelay,"easetype","linear"));
		tempdelay +=0.15f;
	}
	
	Invoke("showad",gameConfigs.LfAdDelay);
	}
	
	void showad(){
		if(gameConfigs.mee)
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,0,0);
	}
}
