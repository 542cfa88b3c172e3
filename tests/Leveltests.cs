using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class Leveltests : Game
{
	static AIengine2 Aicart => Object.FindObjectsOfType<AIengine2>()[0];
	static Changetrack Switch => Object.FindObjectsOfType<Changetrack>()[0];
	static GameObject Failscreen => UIcontrol.Obj.Levelfailobj;

	// Level 3 has no tutorial; the cart rests at half of Maxspeed 12.
	void Crash()
	{
		Open("Level3");
		Wait(0.5f);
		UIcontrol.Pickpoint = 1;
		Charactercontrollernew.obj.Movepassengerstocart();
		Aicart.Startnow();
		Cart.transform.position = Aicart.transform.position;
		Wait(0.1f);
	}

	[Fact]
	public void L1_the_cart_and_the_level_pieces_are_placed()
	{
		Open("Level3");
		Assert.Equal(new Vector3(0, -50, 0), Cart.transform.position);
		var people = Object.FindObjectsOfType<Characteranim>();
		Assert.Equal(new[] { 1, 2 }, people.Select(c => c.Picknumber));
		Assert.All(people, c => Assert.Equal(2, c.Sittime));
		Wait(0.1f);
		Assert.False(Obj("Marker1").GetComponent<Renderer>().enabled);
		Assert.True(Obj("Waterfall").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void L2_the_throttle_sets_the_carts_speed()
	{
		Open("Level3");
		Wait(3);
		Assert.Equal(6, Cart.Enginespeed, 2);
		Program.Drag("Verticalbutton", 6, -2.12f);
		Wait(2);
		Assert.Equal(2, Controlsdrag.Dragvalue, 2);
		Assert.Equal(12, Cart.Enginespeed, 2);
	}

	[Fact]
	public void L3_the_slider_turns_the_switch_only_at_its_trigger()
	{
		Open("Level3");
		Drag("Horizontaltrack", -2, -3.5f);
		Assert.False(Switch.Righttrack.activeSelf);
		Until(() => Cart.Triggerobj);
		Drag("Horizontaltrack", -2, -3.5f);
		Assert.True(Switch.Righttrack.activeSelf);
		Assert.False(Switch.Lefttrack.activeSelf);
		Drag("Horizontaltrack", -6, -3.5f);
		Assert.True(Switch.Lefttrack.activeSelf);
		Assert.False(Switch.Righttrack.activeSelf);
		Until(() => !Cart.Triggerobj);
		Assert.Equal(41, Cart.transform.position.z, 0);
	}

	[Fact]
	public void A_switch_turned_the_wrong_way_ends_in_the_crash()
	{
		Open("Level3");
		Until(() => Cart.Triggerobj);
		Drag("Horizontaltrack", -2, -3.5f);
		Until(() => Cart.Iscrashed);
		Assert.InRange(Cart.transform.position.z, 43, 45);
		Wait(2.1f);
		Assert.True(Failscreen.activeSelf);
	}

	[Fact]
	public void L4_off_the_track_the_cart_stops_and_three_seconds_later_fails()
	{
		Open("Level3");
		Wait(0.5f);
		Cart.transform.position = new Vector3(20, -50, 10);
		Wait(1);
		Assert.True(Cart.Isstop);
		Assert.False(Cart.Downwheels[0].activeSelf);
		Assert.Equal(5, Camfollow.Obj.Camview);
		Assert.False(Cart.Iscrashed);
		Wait(3);
		Assert.True(Cart.Iscrashed);
		Wait(2);
		Assert.True(Failscreen.activeSelf);
	}

	[Fact]
	public void Back_on_the_track_in_time_the_cart_goes_on_in_its_view_and_is_checked_again()
	{
		Open("Level3");
		Wait(0.5f);
		int view = Camfollow.Obj.Camview;
		Cart.transform.position = new Vector3(20, -50, 10);
		Wait(1);
		Cart.transform.position = new Vector3(0, -50, 10);
		Wait(3);
		Assert.False(Cart.Isstop);
		Assert.Equal(view, Camfollow.Obj.Camview);
		Cart.transform.position = new Vector3(20, -50, 30);
		Wait(1);
		Assert.True(Cart.Isstop);
	}

	[Fact]
	public void L5_an_obstacle_crashes_the_cart_throws_the_passengers_and_stops_the_ai_cart()
	{
		Crash();
		Assert.True(Cart.Iscrashed);
		Assert.True(Cart.Crashsound.isPlaying);
		Assert.Equal(Cart.Crashsoundclip, Cart.Crashsound.clip);
		Assert.Null(Object.FindObjectsOfType<Characteranim>()[0].transform.parent);
		Assert.False(Aicart.Isstart);
	}

	[Fact]
	public void A_crash_fails_the_level_only_once()
	{
		Crash();
		Cart.Crashsound.isPlaying = false;
		Cart.Damagecart(false, 5);
		Assert.False(Cart.Crashsound.isPlaying);
	}

	[Fact]
	public void L6_stations_board_passengers_hold_the_cart_and_the_last_completes_the_level()
	{
		Open("Level3");
		Until(() => UIcontrol.Obj.Checkleveltarget == 1);
		float z = Cart.transform.position.z;
		Assert.Equal(60, Camfollow.Obj.Camview);
		Assert.Equal(Cart.transform, Object.FindObjectsOfType<Characteranim>()[0].transform.parent);
		Wait(3);
		Assert.Equal(z, Cart.transform.position.z);
		Assert.Equal(Camfollow.Obj.Pickpos.transform.position, Camfollow.Obj.transform.position);
		Wait(4);
		Assert.True(Cart.transform.position.z > z);
		Assert.False(Obj("Station120").transform.FindChild("Gate").GetComponent<Collider>().enabled);
		Until(() => UIcontrol.Obj.Islevelcomplete);
		Assert.False(UIcontrol.Obj.Verticalset.activeSelf);
		int left = UIcontrol.Obj.Timervalue;
		Wait(4.9f);
		Assert.Equal(left, UIcontrol.Obj.Timervalue);
		Wait(0.2f);
		Assert.Equal("Levelcomplete", Application.loadedLevelName);
		Assert.Equal(left, Levelcomplete.Finishtimer);
		Assert.Equal(110, Levelcomplete.Gametimer);
	}

	[Fact]
	public void L7_retry_after_a_save_point_starts_there()
	{
		Open("Level3");
		Until(() => UIcontrol.Savepointpos != Vector3.zero);
		Assert.True(UIcontrol.Obj.Savepointobj.activeSelf);
		Wait(2.1f);
		Assert.False(UIcontrol.Obj.Savepointobj.activeSelf);
		Cart.transform.position = new Vector3(20, -50, 70);
		Until(() => Failscreen.activeSelf);
		Wait(0.5f);
		Click("Retry");
		Wait(0.1f);
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.Equal(65, Cart.transform.position.z, 0);
	}

	[Fact]
	public void L8_camera_triggers_change_the_view_and_the_view_changes_go_back_after_6_seconds()
	{
		Open("Level3");
		Until(() => Camfollow.Obj.Longcampos);
		Assert.True(Camfollow.Iscamlong);
		Assert.Equal(1, Camfollow.Obj.Longcamview);
		Until(() => !Camfollow.Iscamlong);
		Assert.False(Camfollow.Obj.Longcampos);
		Until(() => Camfollow.Obj.Longcamview == 2);
		Until(() => Camfollow.Obj.Longcamview == 3);
		float t = Time.time;
		Until(() => !Camfollow.Iscamlong);
		Assert.Equal(6, Time.time - t, 1);
	}

	[Fact]
	public void L9_torpedo_pass_object_and_ai_start_triggers_and_brakenow_halts_the_cart()
	{
		Open("Level3");
		Program.Drag("Verticalbutton", 6, -2.12f);
		Until(() => Aicart.Isstart);
		Assert.True(Obj("Torpedo").GetComponent<AudioSource>().isPlaying);
		Assert.True(Obj("Passobject").GetComponent<AudioSource>().isPlaying);
		Until(() => Cart.transform.position.z > 200 && Cart.Enginespeed == 0);
		float z = Cart.transform.position.z;
		Wait(1);
		Assert.Equal(z, Cart.transform.position.z);
		Assert.False(UIcontrol.Obj.Islevelcomplete);
	}

	[Fact]
	public void L10_the_timer_counts_down_and_at_zero_fails_the_level_with_the_time_up_title()
	{
		Open("Level3");
		Wait(3.1f);
		Assert.Equal("107", UIcontrol.Obj.Timertext.text);
		UIcontrol.Obj.Timervalue = 1;
		Wait(1);
		Assert.False(UIcontrol.Obj.Timertext.gameObject.activeSelf);
		Assert.Equal("Timeup", Failscreen.GetComponent<Levelfail>().Levelfailtitle.GetComponent<SpriteRenderer>().sprite.name);
		Wait(2.1f);
		Assert.True(Failscreen.activeSelf);
	}

	[Fact]
	public void L11_after_a_crash_the_fail_screen_comes_with_its_ad_and_menu_goes_home()
	{
		Crash();
		Assert.False(UIcontrol.Obj.Horizontalset.activeSelf);
		Assert.False(UIcontrol.Obj.Pausebtn.activeSelf);
		Wait(2.1f);
		Assert.Equal(0, Failscreen.transform.position.y, 2);
		Assert.Null(Obj("Levelfailtitle").GetComponent<SpriteRenderer>().sprite);
		Wait(1);
		Assert.Equal(1, Obj("Retry").GetComponent<SpriteRenderer>().color.a);
		Assert.Contains("runActions LEVELFAIL_page", Log.ToString());
		Click("Menu");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void L12_the_first_tutorial_pauses_for_accelerate_then_decelerate()
	{
		Open("Level1", 1);
		Wait(8.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Helplevel.Obj.Accelobj.activeSelf);
		Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.Equal(0, a.volume));
		Program.Drag("Verticalbutton", 6, -2.12f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Helplevel.Obj.Accelobj.activeSelf);
		Until(() => Time.timeScale == 0);
		Assert.True(Helplevel.Obj.Deaccelobj.activeSelf);
		Drag("Verticalbutton", 6, -4.12f);
		Assert.Equal(1, Time.timeScale);
		Wait(3.1f);
		Assert.Equal(10, Cart.Maxspeed);
		Assert.Equal(5, Cart.Enginespeed, 2);
	}

	[Fact]
	public void The_tutorial_pause_resumes_only_on_the_right_move()
	{
		Open("Level2", 2);
		Until(() => Time.timeScale == 0);
		Assert.True(Helplevel.Obj.Turnobj.activeSelf);
		Drag("Horizontaltrack", -2, -3.5f);
		Drag("Verticalbutton", 6, -2.12f);
		Assert.Equal(0, Time.timeScale);
		Drag("Horizontaltrack", -6, -3.5f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Helplevel.Obj.Turnobj.activeSelf);
		Assert.True(Switch.Lefttrack.activeSelf);
	}

	[Fact]
	public void L13_level_complete_shows_the_time_taken_pays_the_time_left_and_unlocks_the_next_level()
	{
		PlayerPrefs.SetInt(Levelselectionpage.Levelsunlocked, 2);
		(Levelcomplete.Gametimer, Levelcomplete.Finishtimer) = (110, 60);
		Open("Levelcomplete", 2);
		Wait(0.1f);
		Assert.Equal("50", Obj("Timetaken").GetComponent<TextMesh>().text);
		Assert.Equal(60, PlayerPrefs.GetInt(Upgradepage.Totalcash));
		Assert.Equal(3, PlayerPrefs.GetInt(Levelselectionpage.Levelsunlocked));
		Click("Next");
		Wait(2);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(3, Menupage.Levelselected);
		Assert.Equal(0, Y("Upgradepage"), 2);
	}
}
