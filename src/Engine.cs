/*
 * Drives the player's cart forward each frame and records its crash. Update does nothing while the
 * cart is stopped, crashed or held. Damagecart acts only once: it plays the crash clip and reports
 * the failure through Engineref. Resetcart(true) holds the cart at zero speed until
 * Resetcart(false) is called.
 */
using UnityEngine;

public class Engine : MonoBehaviour {
	public static Engine Obj;
	public bool Isstop,Iscrashed;
	public float Speed,Maxspeed,Enginespeed;
	public GameObject Triggerobj;
	public AudioSource Crashsound;
	public AudioClip Crashsoundclip;
	public GameObject[] Downwheels;
	bool Isheld;
	void Awake()
	{
		Obj=this;
	}
	void Update()
	{
		if(Isstop||Iscrashed||Isheld)
			return;
		// Speed is a rate of change of speed, not a speed. With Maxspeed 12 and Dragvalue 0, the
		// target is 12 × 2 / 4 = 6, which the cart reaches from rest in 6 / 5 = 1.2 s.
		Enginespeed=Mathf.MoveTowards(Enginespeed,Maxspeed*(2+Controlsdrag.Dragvalue)/4,Speed*Time.deltaTime);
		transform.position+=transform.forward*Enginespeed*Time.deltaTime;
	}
	public void Turnleft()
	{
		if(Triggerobj)
			Triggerobj.GetComponent<Changetrack>().Settrack(true);
	}
	public void Turnright()
	{
		if(Triggerobj)
			Triggerobj.GetComponent<Changetrack>().Settrack(false);
	}
	public void Disablealldownwheels()
	{
		for(int i=0;i<Downwheels.Length;i++)
			Downwheels[i].SetActive(false);
	}
	public void Damagecart(bool Isfall,int Camviewvalue)
	{
		if(Iscrashed)
			return;
		Iscrashed=Isstop=true;
		Crashsound.clip=Crashsoundclip;
		Crashsound.Play();
		GetComponent<Engineref>().Levelfailednow();
	}
	public void Resetcart(bool Hold)
	{
		Isheld=Hold;
		if(Hold)
			Enginespeed=0;
	}
}
