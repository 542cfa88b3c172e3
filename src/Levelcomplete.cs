/*
 * On Start, shows Gametimer minus Finishtimer, adds Finishtimer as cash and raises the saved
 * unlocked-level count to Levelselected + 1 if that is higher. A mouse-up ray hitting the box
 * named Next returns to Menu.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {
	public static int Gametimer,Finishtimer;
	public TextMesh Timetext;
	public Camera Cam;
	Ray ray;
	RaycastHit hit;
	void Start()
	{
		Timetext.text=""+(Gametimer-Finishtimer);
		Menupage.Addcash(Finishtimer);
		if(Menupage.Levelselected+1>PlayerPrefs.GetInt(Levelselectionpage.Levelsunlocked))
			PlayerPrefs.SetInt(Levelselectionpage.Levelsunlocked,Menupage.Levelselected+1);
	}
	void Update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			ray=Cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,100.0f)&&hit.transform.name=="Next")
			{
				Menupage.Isfromlevelcomplete=true;
				Application.LoadLevel("Menu");
			}
		}
	}
}
