/*
 * Each time the object is enabled, starts a looping local move along one axis that ignores the
 * time scale.
 */
using UnityEngine;

public class Fingeranim : MonoBehaviour {
	public string Axisname="X";
	public float Speed=0.5f;
	public float Value=0.5f;
	// Use this for initialization
	void OnEnable () 
	{
		iTween.MoveTo(gameObject,  iTween.Hash (Axisname ,Value, "time" ,Speed, "easetype", "Linear" ,"ignoretimescale", true,"islocal",true,"Looptype",iTween.LoopType.loop));
	}
	

}
