/*
 * Turns touch drags on an on-screen 3D control into vehicle input, choosing horizontal or vertical
 * handling each frame from Ishorizontal. A moving touch whose ray hits the object named
 * Horizontaltrack or Verticalbutton grabs the control and records its fingerId. That finger
 * lifting, or moving where the ray hits nothing, releases it. While held, the button is moved
 * along one axis within a clamped range: horizontally it triggers Engine turns, and vertically it
 * publishes its offset in Dragvalue. Helplevel tutorial steps are advanced from the same drag
 * positions.
 */
using UnityEngine;

public class Controlsdrag : MonoBehaviour {
	public GameObject Button;
	public GameObject Buttonbar;
	public float Diff;
	public float Pos1;
	public float Pos2;
	public Camera Cam;
	bool Ishold,Ishold1;
	Vector3 Initialpos;
	Vector3 Movepos,Movepos1;
	public bool Ishorizontal;
	/// <summary>
	/// Vertical offset of the button from its start, limited by the clamp in Checkvalue. For
	/// example, a button starting at y -3.12 gives values from -1 to 1.
	/// </summary>
	public static float Dragvalue;
	public string Movedirection;

	public static Controlsdrag Obj;
	Engine _engineref;
	public TextMesh Textis;
	int Fingercount,Fingercount1;
	RaycastHit hit,hit1;
	Ray ray,ray1;
	void Awake()
	{
		Obj = this;
	}
	void Start () {
		Dragvalue = 0;
		Initialpos = Button.transform.position;
		// In vertical mode Pos1 stays at the button's starting y, so in Checkvalue the button's y
		// becomes the finger's world y, clamped.
		if(!Ishorizontal)
			Pos1 = Initialpos.y;
		if(Engine.Obj)
			_engineref = Engine.Obj;
	}
	
	void Update () {
		Input.multiTouchEnabled = true;
		if(Ishorizontal)
			Horizontaldrag();
		else
			Verticaldrag();
	}
	void Horizontaldrag()
	{
		if(Input.touches.Length < 0)
		{
			return;
		}
		for(int i=0;i<Input.touches.Length;i++)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				ray = Cam.ScreenPointToRay(Input.GetTouch(i).position);
				if(Physics.Raycast(ray,out hit,100))
				{
					if(hit.transform.name == "Horizontaltrack" && !Ishold)
					{
						Ishold = true;
						// Horizontal mode instead stores the finger's x at grab time, so the
						// button moves by the drag offset from its start.
						Pos1 = Cam.ScreenToWorldPoint(Input.GetTouch(i).position).x;
						Fingercount = Input.GetTouch(i).fingerId;
					}
					if(Ishold)
					{
						Movepos = Input.GetTouch(i).position;
					}
				}
				else
				{
					// Releasing tweens the button back to its start over 0.25 seconds and zeroes
					// both positions.
					if(Fingercount == Input.GetTouch(i).fingerId)
					{
						Ishold = false;
						iTween.MoveTo(Button,iTween.Hash("position",Initialpos,"time",0.25,"easetype","Linear"));
						Pos1 = Pos2 = 0f;
					}
				}
			}
			if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				if(Fingercount == Input.GetTouch(i).fingerId && Ishold)
				{
					Ishold = false;
					iTween.MoveTo(Button,iTween.Hash("position",Initialpos,"time",0.25,"easetype","Linear"));
					Pos1 = Pos2 = 0f;
				}
			}
		}
		if(Ishold)
		{
			
			Pos2 = Cam.ScreenToWorldPoint(Movepos).x;
			Diff = Pos2 - Pos1;
			Vector3 cubePos = Button.transform.position;
			cubePos.x= Diff + Initialpos.x;
			// The turn thresholds lie inside this clamp. For example, with a start x of -4,
			// grabbing at world x 1 and dragging to -1 gives -6, which calls Turnleft. Positions
			// between -5.25 and -2.75 trigger no turn.
			cubePos.x = Mathf.Clamp(cubePos.x,-6f,-2f);
			Button.transform.position = cubePos;
			if(cubePos.x < -5.25f)
			{
				_engineref.Turnleft();

				// In tutorial level 2, the first left turn dismisses the turn prompt, restores
				// normal time scale and unmutes unless muted.
				if(Helplevel.Obj && Helplevel.Obj.Levelnumber == 2)
				{
					Helplevel.Obj.Helpcount = 1;
					Helplevel.Obj.Turnobj.SetActive(false);
					Time.timeScale = 1f;
					if(!Menupage.Ismute)
					{
						UIcontrol.Obj.Unmuteall();
					}
				}
			}
			if(cubePos.x > -2.75f)
			{
				_engineref.Turnright();
			}
		}
	}
	void Verticaldrag()
	{
		if(Input.touches.Length < 0)
		{
			return;
		}
		for(int i=0;i<Input.touches.Length;i++)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				ray1 = Cam.ScreenPointToRay(Input.GetTouch(i).position);
				if(Physics.Raycast(ray1,out hit1,100))
				{
					if(hit1.transform.name == "Verticalbutton" && !Ishold1)
					{
						Ishold1 = true;

						Fingercount1 = Input.GetTouch(i).fingerId;
					}
					if(Ishold1)
					{
						Movepos1 = Input.GetTouch(i).position;
					}
				}
				else
				{
					if(Fingercount1 == Input.GetTouch(i).fingerId)
					{
						Ishold1 = false;
					}
				}
			}
			if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				if(Fingercount1 == Input.GetTouch(i).fingerId && Ishold1)
				{
					Ishold1 = false;
				}
			}
		}
		if(Ishold1)
		{
			Checkvalue();
		}
	}
	void Checkvalue()
	{
		Pos2 = Cam.ScreenToWorldPoint(Movepos1).y;
		Diff = Pos2 - Pos1;
		Vector3 cubePos = Button.transform.position;
		cubePos.y = Diff + Initialpos.y;
		cubePos.y = Mathf.Clamp(cubePos.y,-4.12f,-2.12f);
		Button.transform.position = cubePos;
		Dragvalue  = cubePos.y - Initialpos.y;
		// Tutorial level 1 has two steps gated by Helpcount. Pushing above -2.5 moves it from 0 to
		// 1, and then pulling down to the clamp floor of -4.12 moves it from 1 to 2.
		if(Helplevel.Obj && Helplevel.Obj.Levelnumber == 1)
		{
			if(cubePos.y > -2.5f && Helplevel.Obj.Helpcount == 0)
			{
				Helplevel.Obj.Helpcount = 1;
				Time.timeScale = 1f;
				Helplevel.Obj.Accelobj.SetActive(false);

				if(Helplevel.Obj.Verticalset.GetComponent<Collider>())
				{
					Helplevel.Obj.Verticalset.GetComponent<Collider>().enabled = false;
				}
				if(Helplevel.Obj.Showtutorialcollider)
				{
					Helplevel.Obj.Showtutorialcollider.SetActive(true);
				}
				if(!Menupage.Ismute)
				{
					UIcontrol.Obj.Unmuteall();
				}
			}
			if(cubePos.y <= -4.12f && Helplevel.Obj.Helpcount == 1)
			{
				Helplevel.Obj.Helpcount = 2;
				Time.timeScale = 1f;
				Helplevel.Obj.Deaccelobj.SetActive(false);
				if(Helplevel.Obj.Verticalset.GetComponent<Collider>())
				{
					Helplevel.Obj.Verticalset.GetComponent<Collider>().enabled = false;
				}

				// Over three seconds, eases the engine's Maxspeed to 10 and Speed to 50 through
				// the Updatemaxspeed and Updatespeed callbacks below.
				iTween.ValueTo(gameObject,iTween.Hash("from",_engineref.Maxspeed,"to",10,"time",3,"delay",0,"onupdatetarget",gameObject,"onupdate","Updatemaxspeed" ,"easetype",iTween.EaseType.linear));
				iTween.ValueTo(gameObject,iTween.Hash("from",_engineref.Speed,"to",50,"time",3,"delay",0,"onupdatetarget",gameObject,"onupdate","Updatespeed" ,"easetype",iTween.EaseType.linear));
				if(!Menupage.Ismute)
				{
					UIcontrol.Obj.Unmuteall();
				}
			}
		}
	}
	/// <summary>
	/// Receives each interpolated value from the iTween.ValueTo calls in Checkvalue.
	/// </summary>
	void Updatemaxspeed(int Newvalue)
	{
		_engineref.Maxspeed = Newvalue;
	}
	void Updatespeed(int Newvalue)
	{
		_engineref.Speed = Newvalue;
	}
}
