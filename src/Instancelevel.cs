using UnityEngine;

public class Instancelevel : MonoBehaviour {
public GameObject	Levelprefab;
public bool			Makeparent = false;
	// Use this for initialization
	void Awake () {
		GameObject	Temp;
		Temp=(GameObject)Instantiate(Levelprefab,transform.position,transform.rotation);
		// Only when parented does Start's GetComponentInChildren reach the clone's AudioSource.
		if(Makeparent){
		Temp.transform.parent = transform;	
		}
		
		if(transform.GetComponent<Renderer>()){
			transform.GetComponent<Renderer>().enabled = false;
		}
	}
	
	// Use this for initialization
	void Start () {
		if(transform.GetComponentInChildren<AudioSource>()){
		transform.GetComponentInChildren<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
