/*
 * Runs a level's HUD. A countdown starts from the level's Totaltimervalues entry and ticks once a
 * second, starting one second after Start. At 0 it stops, sets the fail title and reports failure
 * through the cart's Engineref. The class also flashes the save-point notice and mutes or unmutes
 * every audio source. On mouse-up it raycasts for the boxes named Retry, which reloads through
 * Loading, and Menu.
 */
using UnityEngine;

public class UIcontrol : MonoBehaviour {
	public static UIcontrol Obj;
	public static Vector3 Savepointpos,Savepointrot;
	public static int Pickpoint,Leveltargetsaved;
	public int Leveltarget,Checkleveltarget,Timervalue;
	public bool Islevelcomplete;
	public int[] Totaltimervalues;
	public GameObject Horizontalset,Verticalset,Controlset,Pausebtn;
	public GameObject Savepointobj,Levelfailobj;
	public TextMesh Timertext;
	public Camera Cam;
	Ray ray;
	RaycastHit hit;
	void Awake()
	{
		Obj=this;
	}
	void Start()
	{
		Checkleveltarget=Leveltargetsaved;
		// Levelselected counts from 1, so level 1 reads entry 0. A value outside 1 to the array
		// length throws here.
		Timervalue=Totaltimervalues[Menupage.Levelselected-1];
		Timertext.text=""+Timervalue;
		InvokeRepeating("Timercount",1,1);
	}
	void Timercount()
	{
		Timervalue--;
		Timertext.text=""+Timervalue;
		if(Timervalue<=0)
		{
			Stoptimer();
			Levelfailobj.GetComponent<Levelfail>().Settexturenow();
			Engine.Obj.GetComponent<Engineref>().Levelfailednow();
		}
	}
	public void Stoptimer()
	{
		CancelInvoke("Timercount");
	}
	public void Showlevelfailnow()
	{
		Levelfailobj.SetActive(true);
	}
	public void Savepointreached()
	{
		Savepointobj.SetActive(true);
		// Cancelling first restarts the 2 s timer. A second save point reached within 2 s
		// therefore keeps the notice up for a full 2 s after the later one.
		CancelInvoke("Hidesavepoint");
		Invoke("Hidesavepoint",2);
	}
	void Hidesavepoint()
	{
		Savepointobj.SetActive(false);
	}
	public void Muteall()
	{
		foreach(AudioSource Audio in FindObjectsOfType<AudioSource>())
			Audio.volume=0;
	}
	public void Unmuteall()
	{
		foreach(AudioSource Audio in FindObjectsOfType<AudioSource>())
			Audio.volume=1;
	}
	void Update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			ray=Cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,100.0f))
			{
				if(hit.transform.name=="Retry")
					Application.LoadLevel("Loading");
				if(hit.transform.name=="Menu")
					Application.LoadLevel("Menu");
			}
		}
	}
}
