/*
 * Runs the main menu. Start resets UIcontrol save-point statics, keeps the screen awake, restores
 * the time scale and hides menu items. When returning from a completed level, it opens either the
 * rate popup or the upgrade page; otherwise it raises the menu after one second. It collects every
 * AudioSource to apply the static mute flag and, on first run, starts Play Game Services sign-in.
 * Update raycasts each mouse release and acts on the hit object's name: page transitions, sound
 * toggle, store scrolling, purchases and service screens. The static fields carry the selected
 * level and mute state across scene loads.
 */
using UnityEngine;

public class Menupage : MonoBehaviour 
{
	//------------------------//
	public GameObject[] Allobjs ;
	public AudioSource[] Allaudio;
	//------------------------//
	public static int Levelselected=17;
	public static int Engineselected=9;
	public static bool Ismute;
	/// <summary>
	/// Start reads this flag and then clears it, so the level-complete branch runs only once per
	/// return.
	/// </summary>
	public static bool Isfromlevelcomplete;
	//------------------------//
	public Sprite Mutetex;
	public Sprite Unmutetex;
	public GameObject Soundbtn;
	public AudioSource Btnsound;
	public static  Menupage obj;
	public bool Ismenu;
	public Camera Cam;
	Ray ray;
	RaycastHit hit;
	//------------------------//
	#region Awake
	void Awake ()
	{
		obj =this;
	}
	#endregion
	//------------------------//
	#region Start
	void Start(){
		UIcontrol.Savepointpos= Vector3.zero;
		UIcontrol.Savepointrot= Vector3.zero;
		UIcontrol.Pickpoint=0;
		UIcontrol.Leveltargetsaved=0;
		// -1 is SleepTimeout.NeverSleep, so the display stays on.
		Screen.sleepTimeout=-1;

		Time.timeScale=1;
		obj =this;
		for (int i=0; i<Allobjs.Length; i++) 
		{
			iTween.FadeTo(Allobjs[i], iTween.Hash("a",0,"time",0.01));
		}

		if(Isfromlevelcomplete)
		{
			// Must be computed before Levelselected is overwritten. If Showratepopuplevels
			// contains 5 and level 5 was just played, the rate popup opens instead of the upgrade
			// page.
			bool Showrate=System.Array.IndexOf(Ratepopup.obj.Showratepopuplevels,Levelselected)>=0;
			// The menu then points at the newest unlocked level, capped at 20. An unlocked count
			// of 23 selects 20.
			Levelselected=PlayerPrefs.GetInt (Levelselectionpage.Levelsunlocked);
			if (Levelselected>20) {
				Levelselected=20;		
			}
			if(Showrate)
				Ratepopup.obj.Invoke("Ratepopupopen",1);
			else
			Upgradepage.Obj.Invoke("Upgradeup", 1);
		}
		else{
			Invoke("Menuup",1);
		}
		Isfromlevelcomplete=false;
		// Only sources found at this moment are muted or unmuted; sources created later keep their
		// own volume.
		Allaudio=FindObjectsOfType<AudioSource>();
		if(Ismute)
		{
			Muteall();
		}	
		else
		{
			Unmuteall();
		}
		if(GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().Play();
		}

		// Only the presence of the key matters, so the automatic sign-in attempt happens once per
		// install.
		if(!PlayerPrefs.HasKey(Upgradepage.Autosignin))
		{
			PlayerPrefs.SetString(Upgradepage.Autosignin,"true");
			if(!Prime31.PlayGameServices.isSignedIn())
			{
				Prime31.PlayGameServices.authenticate();
			}
		}
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page,0,0);
		}

	}
	#endregion
	//------------------------//
	#region Update
	void Update ()
	{
		if(Input.GetMouseButtonUp(0))
		{
			if(gameConfigs.ismoreGamesShowing)
			{
				return;
			}
			ray= Cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,100.0f))
			{
				// These are separate ifs rather than else-ifs, so each name is tested on every
				// hit.
				if(hit.transform.name=="Play")
				{
					Menudown();
					Levelselectionpage.Obj.Invoke("Levelsup",1);
					Playbtnsound();
				}
				if(hit.transform.name=="Settings")
				{
					Menudown();
					Setttingspage.Obj.Invoke("Settingsup",1);
					Playbtnsound();
				}
				if(hit.transform.name=="Home")
				{
					Setttingspage.Obj.Settingsdown();
					Invoke("Menuup",1);
					Playbtnsound();
				}
				if(hit.transform.name=="Backhome")
				{
					Levelselectionpage.Obj.Levelsdown();
					Invoke("Menuup",1);
					Playbtnsound();
				}
				if(hit.transform.name=="Upgradehome")
				{
					Upgradepage.Obj.Upgradedown();
					Levelselectionpage.Obj.Invoke("Levelsup",1);
					Playbtnsound();

				}
				if(hit.transform.name=="Playgame")
				{
					Loading.Levelname="Level"+Levelselected;
					Application.LoadLevel("Loading");
				}
				if(hit.transform.name=="Ratelater")
				{
					Hiderateshowmenu();
				}
				if(hit.transform.name=="Sound")
				{
					if(Ismute)
					{
						Unmuteall();
					}
					else
					{
						Muteall();
					}
					Playbtnsound();
				}
				if(hit.transform.name=="Storenext")
				{
					iTween.MoveTo(Storepage.Obj.Storegroup, iTween.Hash("x",UIResolutionSet.newPosX(-20),"time",0.5,"easetype","easeoutsine"));
				}
				if(hit.transform.name=="Storeprevious")
				{
					iTween.MoveTo(Storepage.Obj.Storegroup, iTween.Hash("x",UIResolutionSet.newPosX(0),"time",0.5,"easetype","easeoutsine"));
				}
				if(hit.transform.name=="Totalcash")
				{
					Upgradepage.Obj.Upgradedown();
					Storepage.Obj.Invoke("Storeup",1);
				}
				if(hit.transform.name=="Storeback")
				{
					Upgradepage.Obj.Invoke ("Upgradeup",1);
					Storepage.Obj.Storedown();
				}
				if(hit.transform.name=="Achievements")
				{
					AdsManager.mee.ShowAchievements();
				}
				if(hit.transform.name=="Leaderboard")
				{
					AdsManager.mee.ShowLeaderBoard();
				}
				
				if(hit.transform.name.Contains ("Buybtn"))
				{
					// Substring(6) strips "Buybtn", and numbering is one-based: "Buybtn3" gives
					// Index 3, which buys allSkus[2].
					int Index = int.Parse(hit.transform.name.Substring(6));
					GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[Index-1]);
				}
				if(hit.transform.name=="Moregames" && !gameConfigs.ismoreGamesShowing)
				{
						gameConfigs.moreGames();						
				}
				if(hit.transform.name=="Unlockallcoasters" && !gameConfigs.ismoreGamesShowing)
				{
					// Fixed product slots: index 5 unlocks all coasters and index 6 unlocks all
					// levels.
					GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[5]);					
				}
				if(hit.transform.name=="Unlockalllevels" && !gameConfigs.ismoreGamesShowing)
				{
					GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);					
				}
			}
		}
		
	}
	#endregion

	void Hiderateshowmenu()
	{
		Ratepopup.obj.Ratepopupdown();
		Menuup();		
	}

	#region Positiontranslate
	public void Menuup()
	{
		// Snaps the menu into place, fades items in 0.15 s apart and raises the music back to full
		// volume.
		iTween.MoveTo(this.gameObject, iTween.Hash("y",UIResolutionSet.newPosX(0),"time",0.01,"easetype","Linear"));
		float Count=0;
		for (int i=0; i<Allobjs.Length; i++) 
		{
			iTween.FadeTo(Allobjs[i], iTween.Hash("a",1,"time",0.25,"delay",Count,"easetype","linear"));
			Count+=0.15f;
		}
		Ismenu=true;
		iTween.AudioTo(this.gameObject, iTween.Hash("volume", 1,"time",0.5,"delay",0.5));
	}
	public void Menudown()
	{
		float Count=0;
		// Fades out in reverse order, then moves the menu off-screen after one second, when the
		// fades have finished. Music drops to half volume.
		for (int i=Allobjs.Length-1; i>=0; i--) 
		{
			iTween.FadeTo(Allobjs[i], iTween.Hash("a",0,"time",0.15,"delay",Count,"easetype","linear"));
			Count+=0.1f;
		}
		iTween.MoveTo(this.gameObject, iTween.Hash("y",UIResolutionSet.newPosX(15),"time",0.01,"delay",1f,"easetype","Linear"));
		Ismenu=false;
		iTween.AudioTo(this.gameObject, iTween.Hash("volume", 0.5,"time",0.5,"delay",0.5));
	}
	#endregion
	//------------------------//
	#region Audio
	
	public void Muteall()
	{
		// The sprite and Ismute are set inside the loop, so with no AudioSources found neither
		// changes.
		for(int i=0;i<Allaudio.Length;i++)
		{
			Allaudio[i].volume=0;		
			// While muted, the button shows Unmutetex, which offers the opposite action.
			Soundbtn.GetComponent<SpriteRenderer>().sprite=Unmutetex;			
			Ismute=true;
		}
	}
	public void Unmuteall()
	{
		for(int i=0;i<Allaudio.Length;i++)
		{
			Allaudio[i].volume=1;		
			Soundbtn.GetComponent<SpriteRenderer>().sprite=Mutetex;			
			Ismute=false;
		}
	}
	public void Playbtnsound()
	{
		Btnsound.Play();
	}
	#endregion
	//------------------------//
	#region AddCash
	public static void Addcash(int Amount)
	{
		// A missing key reads as 0, and a negative Amount subtracts cash.
		int totalcash=PlayerPrefs.GetInt(Upgradepage.Totalcash);
		totalcash+=Amount;
		PlayerPrefs.SetInt(Upgradepage.Totalcash,totalcash);
	}
	#endregion
	//------------------------//
}
