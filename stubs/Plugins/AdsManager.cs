// Stand-in for the ads/services manager: logs achievement and leaderboard requests.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager mee;

	void Awake() => mee = this;
	public void ShowAchievements() => Console.WriteLine("AdsManager: ShowAchievements requested");
	public void ShowLeaderBoard() => Console.WriteLine("AdsManager: ShowLeaderBoard requested");
}
