/*
 * Settrack keeps exactly one of its two track pieces active: the left one for true, the right one
 * for false.
 */
using UnityEngine;

public class Changetrack : MonoBehaviour {
	public GameObject Lefttrack;
	public GameObject Righttrack;
	public void Settrack(bool Isleft)
	{
		Lefttrack.SetActive(Isleft);
		Righttrack.SetActive(!Isleft);
	}
}
