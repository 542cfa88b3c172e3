/*
 * On Start, loads whichever scene name was last stored in Loading.Levelname.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	public static string Levelname;
	void Start()
	{
		Application.LoadLevel(Levelname);
	}
}
