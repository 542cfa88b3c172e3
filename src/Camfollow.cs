/*
 * Keeps the most recently woken camera follower in the static Obj for other scripts, with its view
 * settings and target objects.
 */
using UnityEngine;

public class Camfollow : MonoBehaviour {
	public static Camfollow Obj;
	public static bool Iscamlong;
	public int Camview,Longcamview;
	public GameObject Longcampos;
	public GameObject Pickpos;
	void Awake()
	{
		Obj=this;
	}
}
