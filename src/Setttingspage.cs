/*
 * Slides the settings page to y 0 to show it, or back to y 15 to hide it, over 0.1 s through
 * iTween.
 */
using UnityEngine;

public class Setttingspage : MonoBehaviour {
	public static Setttingspage Obj;
	void Awake()
	{
		Obj=this;
	}
	public void Settingsup()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y",0,"time",0.1,"easetype","Linear"));
	}
	public void Settingsdown()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y",15,"time",0.1,"easetype","Linear"));
	}
}
