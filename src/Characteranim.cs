/*
 * Holds plain data for one passenger, including the Picknumber that Charactercontrollernew
 * compares with UIcontrol.Pickpoint.
 */
using UnityEngine;

public class Characteranim : MonoBehaviour {
	public enum Side{Left,Right};
	public float Sittime;
	public Side Positionside;
	public int Picknumber;
}
