/*
 * Caches the engine singleton and hands it any entered Changetrack-tagged trigger that carries a
 * Changetrack component.
 */
using UnityEngine;

public class Checktrigger : MonoBehaviour {

	Engine _engineref;
	void Start () {
		if(Engine.Obj)
			_engineref = Engine.Obj;
	}

	void OnTriggerEnter(Collider col)
	{
		print ("Is triggered");
		if((col.transform.tag) == "Changetrack" && col.gameObject.GetComponent<Changetrack>())
		{
			_engineref.Triggerobj = col.gameObject;
		}
	}
}
