// Stand-in for the ad publisher SDK's gameConfigs: logs requests, shows no page.
using System;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string MENU_page = "MENU_page", LEVELFAIL_page = "LEVELFAIL_page";
	public static float LfAdDelay = 1;
	public static bool ismoreGamesShowing;
	public string rateText = "Enjoying the ride? Please rate us!";

	void Awake() => mee = this;
	public void runActions(string page, int a, int b) => Console.WriteLine("gameConfigs: runActions " + page);
	public static void moreGames() => Console.WriteLine("gameConfigs: moreGames requested");
}
