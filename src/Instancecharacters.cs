/*
 * On Awake, spawns Prefab at this marker's position and rotation as a sibling with the marker's
 * name, then hides the marker's own renderer. When the spawned object has a Characteranim, the
 * marker copies its sit time, side and pick number into it.
 */
using UnityEngine;

public class Instancecharacters : MonoBehaviour {
public GameObject	Prefab;
public float 		Timevalue;
public int			Picknumbervalue = 0;
public bool			Iswalk = true;

public enum Side{Left,Right};
public Side	PositionsideInstance;
	// Use this for initialization
	void Awake () {
		
		GameObject	Temp;
		Temp = (GameObject)Instantiate(Prefab,transform.position,transform.rotation);
		Temp.name = name;
		Temp.transform.parent = transform.parent;
		
		if(Temp.GetComponent<Characteranim>()){
			Temp.GetComponent<Characteranim>().Sittime = Timevalue;
			
			// The local Side and Characteranim.Side are separate enum types, so each value is
			// mapped across explicitly.
			if(PositionsideInstance==Side.Left){
			Temp.GetComponent<Characteranim>().Positionside = Characteranim.Side.Left;
				
			}
			if(PositionsideInstance==Side.Right){
			Temp.GetComponent<Characteranim>().Positionside = Characteranim.Side.Right;
				
			}
			
			Temp.GetComponent<Characteranim>().Picknumber = Picknumbervalue;
		}
		
		
		if(GetComponent<Renderer>()){
			GetComponent<Renderer>().enabled=false;
		}
	}
	

}
