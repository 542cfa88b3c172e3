using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class Menutests : Game
{
	void Upgradepage(int unlocked = 1)
	{
		PlayerPrefs.SetInt(Levelselectionpage.Levelsunlocked, unlocked);
		Open("Menu");
		Wait(2);
		Click("Play");
		Wait(2);
		Click("Level1");
		Wait(2);
	}

	[Fact]
	public void M1_the_menu_fades_in_with_the_saved_sound_asks_sign_in_once_and_runs_the_ad_action()
	{
		UIcontrol.Savepointpos = Vector3.up;
		Menupage.Ismute = true;
		Open("Menu");
		Wait(0.5f);
		Assert.Equal(0, Obj("Play").GetComponent<SpriteRenderer>().color.a);
		Wait(1.5f);
		Assert.Equal(1, Obj("Play").GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(0, Y("Menupage"), 2);
		Assert.Equal(0, Obj("Btnsound").GetComponent<AudioSource>().volume);
		Assert.Equal(Vector3.zero, UIcontrol.Savepointpos);
		Assert.Contains("authenticate requested", Log.ToString());
		Assert.Contains("runActions MENU_page", Log.ToString());
		Open("Menu");
		Wait(0.1f);
		Assert.Single(Regex.Matches(Log.ToString(), "authenticate"));
	}

	[Fact]
	public void M2_buttons_move_between_the_pages()
	{
		Open("Menu");
		Wait(2);
		foreach (var (button, page) in new[] { ("Play", "Levelselectionpage"), ("Backhome", "Menupage"), ("Settings", "Setttingspage"), ("Home", "Menupage"),
			("Play", "Levelselectionpage"), ("Level1", "Upgradepage"), ("Totalcash", "Storepage"), ("Storeback", "Upgradepage"), ("Upgradehome", "Levelselectionpage") })
		{
			Click(button);
			Wait(2);
			Assert.Equal(0, Y(page), 2);
		}
		Assert.Equal(15, Y("Menupage"), 2);
		Click("Level1");
		Wait(2);
		Click("Totalcash");
		Wait(2);
		Click("Storenext");
		Wait(1);
		Assert.Equal(-20, Obj("Storegroup").transform.position.x, 2);
		Click("Storeprevious");
		Wait(1);
		Assert.Equal(0, Obj("Storegroup").transform.position.x, 2);
	}

	[Fact]
	public void M3_sound_mutes_and_unmutes_every_audio_source()
	{
		Open("Menu");
		Wait(3);
		Click("Sound");
		Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.Equal(0, a.volume));
		Assert.Equal("Unmute", Obj("Sound").GetComponent<SpriteRenderer>().sprite.name);
		Click("Sound");
		Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.Equal(1, a.volume));
		Assert.Equal("Mute", Obj("Sound").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void M4_the_level_page_numbers_locks_scrolls_and_picks_a_level()
	{
		PlayerPrefs.SetInt(Levelselectionpage.Levelsunlocked, 3);
		Open("Menu");
		Wait(2);
		Click("Play");
		Wait(2);
		Assert.Equal("4", Obj("Level4").transform.FindChild("Levelnumber").GetComponent<TextMesh>().text);
		Assert.False(Obj("Level3").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.True(Obj("Level4").transform.FindChild("Lock").gameObject.activeSelf);
		Drag("Level1", 2, 0);
		Wait(2);
		Assert.Equal(0, Obj("Levelset").transform.position.x, 1);
		Drag("Level3", -3.6f, 0);
		Wait(2);
		Assert.Equal(-10, Obj("Levelset").transform.position.x, 0);
		PlayerPrefs.SetInt(Levelselectionpage.Levelsunlocked, 20);
		Levelselectionpage.Obj.Checklevelsunlock();
		Assert.False(Obj("Level20").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.False(Storepage.Obj.Unlockalllevels.activeSelf);
		Click("Level4");
		Wait(2);
		Assert.Equal(4, Menupage.Levelselected);
		Assert.Equal("Level4", Loading.Levelname);
		Assert.Equal(0, Y("Upgradepage"), 2);
	}

	[Fact]
	public void A_locked_level_cannot_be_picked()
	{
		Open("Menu");
		Wait(2);
		Click("Play");
		Wait(2);
		Click("Level2");
		Wait(2);
		Assert.Equal(3, Menupage.Levelselected);
		Assert.Equal(0, Y("Levelselectionpage"), 2);
	}

	[Fact]
	public void M5_playgame_loads_the_chosen_level_through_loading()
	{
		Upgradepage();
		Click("Playgame");
		Assert.Equal("Loading", Application.loadedLevelName);
		Wait(0.1f);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void M6_M8_achievements_leaderboard_and_more_games_ask_their_services_and_the_more_games_page_holds_the_menu()
	{
		Open("Menu");
		Wait(2);
		Click("Achievements");
		Click("Leaderboard");
		Click("Moregames");
		Assert.Contains("ShowAchievements requested", Log.ToString());
		Assert.Contains("ShowLeaderBoard requested", Log.ToString());
		Assert.Contains("moreGames requested", Log.ToString());
		gameConfigs.ismoreGamesShowing = true;
		Click("Play");
		gameConfigs.ismoreGamesShowing = false;
		Wait(2);
		Assert.Equal(0, Y("Menupage"), 2);
	}

	[Fact]
	public void M7_buy_buttons_ask_billing_for_their_products_and_stay_unpaid()
	{
		Upgradepage();
		Click("Totalcash");
		Wait(2);
		for (int i = 1; i <= 5; i++) Click("Buybtn" + i);
		Click("Storenext");
		Wait(1);
		Click("Unlockallcoasters");
		Click("Unlockalllevels");
		Assert.Equal(InAppPurchaseManager.allSkus, Regex.Matches(Log.ToString(), @"purchase (\w+)").Select(m => m.Groups[1].Value));
		Assert.Equal(0, PlayerPrefs.GetInt(global::Upgradepage.Totalcash));
		Assert.Equal(1, PlayerPrefs.GetInt(Levelselectionpage.Levelsunlocked));
	}

	[Fact]
	public void M9_cash_adds_up_and_shows_on_the_upgrade_page()
	{
		Menupage.Addcash(40);
		Menupage.Addcash(60);
		Upgradepage();
		Assert.Equal("100", Obj("Totalcash").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void M10_back_from_a_completed_level_the_next_unlocked_level_is_selected_at_most_20()
	{
		PlayerPrefs.SetInt(Levelselectionpage.Levelsunlocked, 21);
		Menupage.Isfromlevelcomplete = true;
		Open("Menu", 20);
		Wait(2);
		Assert.Equal(20, Menupage.Levelselected);
		Assert.Equal(0, Y("Upgradepage"), 2);
	}

	[Fact]
	public void M10_D6_after_a_listed_level_the_rate_popup_opens_and_rate_later_closes_it_to_the_menu()
	{
		PlayerPrefs.SetInt(Levelselectionpage.Levelsunlocked, 4);
		Menupage.Isfromlevelcomplete = true;
		Open("Menu", 3);
		Wait(2);
		Assert.True(Ratepopup.obj.Israteshow);
		Assert.Equal(-1, Y("Ratepopup"), 2);
		Assert.Equal(15, Y("Upgradepage"), 2);
		Click("Ratelater");
		Wait(2);
		Assert.False(Ratepopup.obj.Israteshow);
		Assert.Equal(15, Y("Ratepopup"), 2);
		Assert.Equal(0, Y("Menupage"), 2);
	}

	[Fact]
	public void M11_the_old_menu_moves_its_parts_and_a_level_tap_loads_it()
	{
		Host.Scene("Oldmenu", () =>
		{
			GameObject Part(string name, float x, float y, bool tap = true)
			{
				var g = new GameObject(name);
				g.transform.position = new Vector3(x, y);
				g.AddComponent<SpriteRenderer>();
				if (tap) g.AddComponent<Collider>();
				return g;
			}
			var m = Part("Oldcamera", 0, 0, false).AddComponent<Menu>();
			m.transform.position = new Vector3(0, 0, -10);
			m.Cam = m.gameObject.AddComponent<Camera>();
			(m.Title, m.Playtbn, m.Settingsbtn, m.Achbtn, m.Leadbtn) = (Part("Title", 0, 15, false), Part("Play", 0, -14), Part("Settings", -4, 10), Part("Ach", 0, 10), Part("Lead", 4, 10));
			(m.Backbtn, m.Bgimg, m.Settingsbg, m.Levelset) = (Part("Back", -7, 10), Part("Bg", 0, 0, false), Part("Settingsbg", -20, 0, false), Part("Levelset", 20, 0, false));
			Part("Level5", 20, 0).transform.parent = m.Levelset.transform;
		});
		Open("Oldmenu");
		Wait(2);
		Assert.Equal(-4, Y("Play"), 2);
		Click("Play");
		Wait(1);
		Assert.Equal(0, Obj("Levelset").transform.position.x, 2);
		Assert.Equal(-14, Y("Play"), 2);
		Click("Level5");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Level5", Loading.Levelname);
	}
}
