/*
 * Builds a path from Pathparent's children, in their child order, hiding their renderers. It then
 * loops this object along the path, back and forth, facing its direction of travel. Every Speed
 * seconds, Setrot turns the child Instancelevel object to a local y of 180 and back to 0 on
 * alternate calls, taking 5 seconds each time.
 */
using UnityEngine;

public class Parachute : MonoBehaviour {
public GameObject	Pathparent;
public string		Pahtname="Path";
public Vector3[]	_Path;
public float		Speed=50;
int					count = 0;
	// Use this for initialization
	void Start () {
		
		_Path = new Vector3[Pathparent.transform.childCount];
		int tempnum=0;
		foreach(Transform	obj in Pathparent.transform){
			if(obj.GetComponent<Renderer>()){
				obj.GetComponent<Renderer>().enabled=false;
			}
			
		_Path[tempnum]=obj.position;
		tempnum++;
			
		}
		
		// Each leg of the back-and-forth path takes Speed seconds.
		iTween.MoveTo(gameObject,iTween.Hash("Path",_Path, "time",Speed,"easetype","Linear","looptype",iTween.LoopType.pingPong,"islocal",true,"orienttopath",true));
		
		// Same period as one path leg, so each turn starts at an end of the path.
		Invoke("Setrot",Speed);
	}
	
	void Setrot(){
		
		if(transform.GetComponentInChildren<Instancelevel>()){
			if(count==0){
			iTween.RotateTo(transform.GetComponentInChildren<Instancelevel>().gameObject,iTween.Hash("y",180,"time",5f,"easetype","Linear","islocal",true) );
			count = 1;
		}
		else{
			iTween.RotateTo(transform.GetComponentInChildren<Instancelevel>().gameObject,iTween.Hash("y",0,"time",5f,"easetype","Linear","islocal",true) );	
			count = 0;
		}
		}
		
		
		
		// Setrot schedules itself again, so it repeats for as long as the object lives.
		Invoke("Setrot",Speed);
		
	}
	
	
}
