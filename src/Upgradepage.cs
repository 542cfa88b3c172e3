/*
 * Slides the upgrade page in to y 0 or out to y 15. On the way in it shows the cash saved under
 * the Totalcash key, which is 0 if none was saved.
 */
using UnityEngine;

public class Upgradepage : MonoBehaviour {
	public static Upgradepage Obj;
	public static string Autosignin="Autosignin";
	public static string Totalcash="Totalcash";
	public TextMesh Cashtext;
	void Awake()
	{
		Obj=this;
	}
	public void Upgradeup()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y",0,"time",0.1,"easetype","Linear"));
		Cashtext.text=""+PlayerPrefs.GetInt(Totalcash);
	}
	public void Upgradedown()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y",15,"time",0.1,"easetype","Linear"));
	}
}
