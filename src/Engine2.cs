/*
 * Gathers Track's direct children as ordered waypoints at start, then each frame steps to the next
 * once Player comes near.
 */
using UnityEngine;

public class Engine2 : MonoBehaviour {
	
	public GameObject Track;
	public GameObject Player;
	public Transform[] Points;
	float distance;
	int Currentpoint;

	// Use this for initialization
	void Start () {
		Points=new Transform[Track.transform.childCount];
		int i=0;
		foreach (Transform t in Track.transform)
		{
			Points[i]=t;
			i++;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The length check stops indexing past the last waypoint, where Currentpoint then stays at
		// Points.Length.
		if(Currentpoint<Points.Length&&Vector3.Distance(Player.transform.position,Points[Currentpoint].position)<2)
		{
			Currentpoint++;
		}
	}
}
