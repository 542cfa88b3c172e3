/*
 * Slides the store page to y 0 or back to y 15. Before it slides in, Checkbtns hides the
 * unlock-all-levels button once the saved unlocked count reaches 20. A missing key reads 0, so the
 * button shows.
 */
using UnityEngine;

public class Storepage : MonoBehaviour {
	public static Storepage Obj;
	public GameObject Storegroup;
	public GameObject Unlockalllevels;
	void Awake()
	{
		Obj=this;
	}
	public void Storeup()
	{
		Checkbtns();
		iTween.MoveTo(gameObject,iTween.Hash("y",0,"time",0.1,"easetype","Linear"));
	}
	public void Storedown()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y",15,"time",0.1,"easetype","Linear"));
	}
	public void Checkbtns()
	{
		Unlockalllevels.SetActive(PlayerPrefs.GetInt(Levelselectionpage.Levelsunlocked)<20);
	}
}
