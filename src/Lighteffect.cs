/*
 * Every speed seconds, shows the next sprite from Lighttex on this SpriteRenderer, wrapping back
 * to the first.
 */
using UnityEngine;

public class Lighteffect : MonoBehaviour {
public float	speed=0.1f;
public Sprite	[]Lighttex;
int 			count;
	// Use this for initialization
	void Start () {
		// The rate is read once here, so changing speed later has no effect.
		InvokeRepeating("Lightnow",0,speed);
	}
	void Lightnow(){
		
		if(GetComponent<SpriteRenderer>()){
			GetComponent<SpriteRenderer>().sprite=Lighttex[count];
			count++;
			if(count>=Lighttex.Length){
				count = 0;
			}
		}
	}
	
}
