/*
 * Shows and hides a rating prompt. Start hides its items and fills the text from gameConfigs.
 * Ratepopupopen moves the popup into view and fades items in 0.15 s apart. Ratepopupdown fades
 * them out in reverse and moves the popup away after one second.
 */
using UnityEngine;

public class Ratepopup : MonoBehaviour {

	/// <summary>
	/// Level numbers after which Menupage opens this popup instead of the upgrade page.
	/// </summary>
	public int[] Showratepopuplevels;
	public GameObject[] Allobjs ;
	public static Ratepopup obj;
	/// <summary>
	/// Set by open and down; it records whether the popup is currently showing.
	/// </summary>
	public bool Israteshow;
	public TextMesh Ratetext;
	// Use this for initialization
	void Awake()
	{
		obj =this;
	}
	void Start () 
	{
		for (int i=0; i<Allobjs.Length; i++) 
		{
			iTween.FadeTo(Allobjs[i], iTween.Hash("a",0,"time",0.01));
		}
		Ratetext.text=""+gameConfigs.mee.rateText;
	}	
	public void Ratepopupopen()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("y",UIResolutionSet.newPosX(-1),"time",0.01,"easetype","Linear"));
		float Count=0;
		for (int i=0; i<Allobjs.Length; i++) 
		{
			iTween.FadeTo(Allobjs[i], iTween.Hash("a",1,"time",0.25,"delay",Count,"easetype","linear"));
			Count+=0.15f;
		}
		Israteshow=true;
	}
	
	
	public void Ratepopupdown()
	{
		
		float Count=0;
		for (int i=Allobjs.Length-1; i>=0; i--) 
		{
			iTween.FadeTo(Allobjs[i], iTween.Hash("a",0,"time",0.15,"delay",Count,"easetype","linear"));
			Count+=0.1f;
		}
		iTween.MoveTo(this.gameObject, iTween.Hash("y",UIResolutionSet.newPosX(15),"time",0.01,"delay",1f,"easetype","Linear"));
		Israteshow=false;
	}
}
