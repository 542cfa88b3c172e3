// The scenes that the scripts name, built of plain boxes and blank sprites (no art), as the host's part.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Pairs each scene name with the method that builds it. The 20 Level scenes match the 20 level
	/// boxes on the menu and Storepage's check against 20.
	/// </summary>
	public static void Register()
	{
		Host.Scene("Menu", Menu);
		Host.Scene("Loading", Loading);
		Host.Scene("Levelcomplete", Levelcomplete);
		// The copy n is needed because the for loop's i is one variable shared by every lambda.
		// Capturing i directly would give every Level scene 21, the value that ends the loop.
		for (int i = 1; i <= 20; i++) { int n = i; Host.Scene("Level" + n, () => Level(n)); }
	}

	/// <summary>
	/// Every object gets a SpriteRenderer because Program's look command lists only
	/// SpriteRenderers. The position is local to parent, and a null or destroyed parent leaves the
	/// object at the root.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3(x, y, z);
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	// A box that can be tapped or touched: a trigger where a tag is given.
	static GameObject Box(string name, GameObject parent, float x, float y, float z = 0, string tag = null, float w = 1, float h = 1, float d = 1)
	{
		var g = Make(name, parent, x, y, z);
		var c = g.AddComponent<Collider>();
		c.size = new Vector3(w, h, d);
		// A tag turns the box into a trigger 4 by 4 across, whatever w and h were, keeping only
		// the depth d. Savepoint, for one, becomes a 4 × 4 × 1 trigger.
		if (tag != null) { g.tag = tag; c.isTrigger = true; c.size = new Vector3(4, 4, d); }
		return g;
	}

	static Camera Cam(string name, float x, float y) => Make(name, null, x, y, -10).AddComponent<Camera>();

	public static void Loading() => Make("Loading").AddComponent<Loading>();

	/// <summary>
	/// Every page starts at y 15. The store, settings and upgrade pages tween to y 0, in front of
	/// Menucamera at the origin, to show and back to 15 to hide.
	/// </summary>
	public static void Menu()
	{
		var cam = Cam("Menucamera", 0, 0);
		var menu = Make("Menupage", null, 0, 15);
		menu.AddComponent<AudioSource>();
		var m = menu.AddComponent<Menupage>();
		m.Cam = cam;
		m.Btnsound = Make("Btnsound", menu).AddComponent<AudioSource>();
		m.Allobjs = new[] { Box("Play", menu, 0, -2), Box("Settings", menu, -4, 3), Box("Sound", menu, 4, 3),
			Box("Achievements", menu, -4, -3), Box("Leaderboard", menu, 4, -3), Box("Moregames", menu, 0, 3) };
		// Index 2 of Allobjs is the Sound box, so reordering that array changes which button
		// Soundbtn is.
		m.Soundbtn = m.Allobjs[2];
		m.Mutetex = new Sprite { name = "Mute" };
		m.Unmutetex = new Sprite { name = "Unmute" };

		var page = Make("Levelselectionpage", null, 0, 15);
		var l = page.AddComponent<Levelselectionpage>();
		l.Cam = cam;
		l.Lockobj = new List<GameObject>();
		l.Allevels = new List<GameObject>();
		l.Levelset = Make("Levelset", page);
		l.Levelsobj = Make("Levelsobj", l.Levelset);
		l.Maskcam = Make("Maskcam", page);
		for (int i = 1; i <= 20; i++)
		{
			// The boxes are 3.7 apart along x: Level1 is at -6 and Level20 at -6 + 19 × 3.7 =
			// 64.3. Each Lock sits at z -0.5, half a unit nearer the camera than its box.
			var b = Box("Level" + i, l.Levelsobj, -6 + (i - 1) * 3.7f, 0);
			Make("Levelnumber", b).AddComponent<TextMesh>();
			Make("Lock", b, 0, 0, -0.5f);
		}
		l.Allobjs = new[] { Box("Backhome", page, -7, 4), l.Levelset };

		var up = Make("Upgradepage", null, 0, 15);
		var u = up.AddComponent<Upgradepage>();
		Box("Playgame", up, 0, -2);
		Box("Upgradehome", up, -7, 4);
		u.Cashtext = Box("Totalcash", up, 5, 4).AddComponent<TextMesh>();

		var store = Make("Storepage", null, 0, 15);
		var s = store.AddComponent<Storepage>();
		s.Storegroup = Make("Storegroup", store);
		// Buy buttons 1 to 5 land at x -6, -3, 0, 3 and 6. The two unlock-all boxes lie further
		// out at 22 and 26. Unlockalllevels is kept so that Checkbtns can hide it.
		for (int i = 1; i <= 5; i++) Box("Buybtn" + i, s.Storegroup, -9 + i * 3, 0);
		Box("Unlockallcoasters", s.Storegroup, 22, 0);
		s.Unlockalllevels = Box("Unlockalllevels", s.Storegroup, 26, 0);
		Box("Storenext", store, 7, -4);
		Box("Storeprevious", store, -7, -4);
		Box("Storeback", store, -7, 4);

		Box("Home", Make("Setttingspage", null, 0, 15).AddComponent<Setttingspage>().gameObject, -7, 4);

		var rate = Make("Ratepopup", null, 0, 15);
		var r = rate.AddComponent<Ratepopup>();
		r.Showratepopuplevels = new[] { 3, 6, 10 };
		r.Allobjs = new[] { Box("Ratelater", rate, 0, -2) };
		r.Ratetext = Make("Ratetext", rate, 0, 2).AddComponent<TextMesh>();
		Make("gameConfigs").AddComponent<gameConfigs>();
		Make("AdsManager").AddComponent<AdsManager>();
	}

	public static void Levelcomplete()
	{
		var c = Make("Levelcomplete").AddComponent<Levelcomplete>();
		c.Cam = Cam("Camera", 0, 0);
		c.Timetext = Make("Timetaken", null, 0, 2).AddComponent<TextMesh>();
		// Next has no parent and sits at (0, -2). Levelcomplete's Update matches it by this name
		// on a mouse-up ray from Cam.
		Box("Next", null, 0, -2);
	}

	// The cart runs along +z at y -50 over track boxes (layer 9); the HUD sits round the origin before its own camera.
	public static void Level(int n)
	{
		var uicam = Cam("UIcamera", 0, 0);
		var ui = Make("UIcontrol");
		var u = ui.AddComponent<UIcontrol>();
		u.Cam = uicam;
		u.Leveltarget = 2;
		// There are twenty limits of 100 + 5i for i = 0 to 19: 100 s for level 1 up to 195 s for
		// level 20.
		u.Totaltimervalues = Enumerable.Range(0, 20).Select(i => 100 + 5 * i).ToArray();
		u.Horizontalset = Make("Horizontalset", ui, -4, -3.5f);
		Box("Horizontaltrack", u.Horizontalset, 0, 0, 0, null, 6);
		var h = u.Horizontalset.AddComponent<Controlsdrag>();
		h.Ishorizontal = true;
		h.Button = Make("Horizontalbutton", u.Horizontalset, 0, 0, -1);
		h.Cam = uicam;
		u.Verticalset = Make("Verticalset", ui, 6, -3.12f);
		var v = u.Verticalset.AddComponent<Controlsdrag>();
		v.Button = Box("Verticalbutton", u.Verticalset, 0, -1, -1);
		v.Cam = uicam;
		u.Controlset = Make("Controlset", ui, 0, -4.5f);
		u.Pausebtn = Box("Pausebtn", ui, 8, 4);
		u.Timertext = Make("Timertext", ui, 0, 4).AddComponent<TextMesh>();
		u.Savepointobj = Make("Savepointreached", ui, 0, 2);
		u.Savepointobj.SetActive(false);
		u.Levelfailobj = Make("Levelfail", ui, 0, 15);
		var f = u.Levelfailobj.AddComponent<Levelfail>();
		f.Levelfailtitle = Make("Levelfailtitle", u.Levelfailobj, 0, 3);
		f.Timeuptitle = new Sprite { name = "Timeup" };
		// UIcontrol's Update matches Retry and Menu by name, so renaming either box stops it
		// working. The whole fail page stays hidden until Showlevelfailnow.
		f.Allobjs = new[] { f.Levelfailtitle, Box("Retry", u.Levelfailobj, -3, -2), Box("Menu", u.Levelfailobj, 3, -2) };
		u.Levelfailobj.SetActive(false);
		if (n <= 2)
		{
			var help = Make("Helplevel", null, 0, 1).AddComponent<Helplevel>();
			help.Levelnumber = n;
			help.Accelobj = Make("Accelobj", help.gameObject, 4);
			Make("Finger", help.Accelobj).AddComponent<Fingeranim>().Axisname = "y";
			help.Deaccelobj = Make("Deaccelobj", help.gameObject, 4);
			help.Accelobj.SetActive(false);
			help.Deaccelobj.SetActive(false);
			help.Turnobj = Make("Turnobj", help.gameObject, -4);
			help.Turnobj.SetActive(n == 2);
			help.Showtutorialcollider = Make("Showtutorialcollider", help.gameObject);
			help.Showtutimg = Make("Showtutimg", help.gameObject, 0, 2);
			// Only levels 1 and 2 get a tutorial trigger. Level 1 gets a brake trigger at z 110.
			// Level 2 gets a turn trigger at z 25, just before the Changetrack trigger that spans
			// z 20 to 40.
			Box(n == 1 ? "Braketrigger" : "Turntrigger", null, 0, -50, n == 1 ? 110 : 25, "Help");
		}

		var game = Cam("Gamecamera", 0, -45);
		game.orthographicSize = 10;
		var cam = game.gameObject.AddComponent<Camfollow>();
		cam.Pickpos = Make("Pickpos", null, 0, -45, 110);
		var points = Make("Trackpoints");
		for (int z = 0; z <= 260; z += 20) Make("Point" + z, points, 0, -50, z);
		// One fixed box spans z -5 to 40 (centre 17.5, depth 45) and the other spans 60 to 260
		// (centre 160, depth 200). The gap from 40 to 60 is left to the switchable left or right
		// piece centred at z 50.
		foreach (var (z, d) in new[] { (17.5f, 45f), (160, 200) }) Box("Track", null, 0, -51.2f, z, null, 2, 1, d).layer = 9;
		var sw = Box("Changetrack", null, 0, -50, 30, "Changetrack", 1, 1, 20).AddComponent<Changetrack>();
		sw.Lefttrack = Box("Lefttrack", null, 0, -51.2f, 50, null, 2, 1, 20);
		sw.Righttrack = Box("Righttrack", null, 4, -51.2f, 50, null, 2, 1, 20);
		sw.Lefttrack.layer = sw.Righttrack.layer = 9;
		// Local (-4, 1.2, -5) under Righttrack at (4, -51.2, 50) puts the obstacle at world (0,
		// -50, 45), on the cart's line. It is live only while Righttrack is active.
		Box("Obstacle", sw.Righttrack, -4, 1.2f, -5, "Obstacle");
		sw.Righttrack.SetActive(false);
		Box("Savepoint", null, 0, -50, 65, "Savepoint");
		Box("Campos", Box("Longview", null, 0, -50, 70, "Longview"), 0, 10);
		Box("Normalview", null, 0, -50, 75, "Normalview");
		Box("Camviewchange1", null, 0, -50, 80, "Camviewchange1");
		Box("Camviewchange2", null, 0, -50, 85, "Camviewchange2");
		Box("Torpedo", null, 0, -50, 90, "Torpedo").AddComponent<AudioSource>();
		Box("Passobject", null, 0, -50, 95, "Passobject").AddComponent<AudioSource>();
		var ai = Make("AIcart", null, 5, -50, 60);
		ai.AddComponent<AIengine2>();
		Box("AIbody", ai, 0, 0, 0, "Obstacle");
		Box("AIstarttrigger", ai, -5, 0, 40, "AIstarttrigger");
		var person = Host.Prefab(Make("Passenger"));
		person.AddComponent<Characteranim>();
		Make("Passengers").AddComponent<Charactercontrollernew>();
		foreach (var z in new[] { 120, 200 })
		{
			var station = Make("Station" + z, null, 0, -50, z);
			Box("Finishpoint", station, 0, 0, 0, "Finishpoint");
			Box("Gate", station, 3, 0, 25);
			Make("Cartobj", station, -3, 0, 10);
			var wait = Make("Passengerspot", station, -2, 0, 20).AddComponent<Instancecharacters>();
			wait.Prefab = person;
			wait.Timevalue = 2;
			wait.Picknumbervalue = z == 120 ? 1 : 2;
		}
		Box("Brakenow", null, 0, -50, 210, "Brake");

		// Speed 5 is the rate per second at which Engine moves its speed toward the target.
		// Maxspeed 12 scales that target.
		var cart = Host.Prefab(Box("Cart", null, 0, 0, 0, null, 1, 1, 2));
		cart.layer = 8;
		var e = cart.AddComponent<Engine>();
		e.Speed = 5;
		e.Maxspeed = 12;
		e.Crashsound = cart.AddComponent<AudioSource>();
		e.Crashsoundclip = new AudioClip { name = "Crash" };
		e.Downwheels = new[] { Make("Downwheel1", cart, 0, -0.5f, 0.8f), Make("Downwheel2", cart, 0, -0.5f, -0.8f) };
		cart.AddComponent<Engineref>().Isengine = true;
		Make("Trackcheck", cart).AddComponent<Checktrack>();
		cart.AddComponent<Checktrigger>();
		var e2 = cart.AddComponent<Engine2>();
		e2.Track = points;
		e2.Player = cart;
		Make("Circlecam", cart, 0, 2, -3).AddComponent<Circle>().player = cart.transform;
		// Every entry is the same cart prefab, repeated Menupage.Engineselected + 1 times, so any
		// index from 0 to Engineselected finds it.
		Make("Instanceplayer", null, 0, -50, 0).AddComponent<Instanceplayer>().Engines = Enumerable.Repeat(cart, Menupage.Engineselected + 1).ToArray();

		Make("Disablerenders").AddComponent<Disablerenders>().Trackobjects = new[] { Make("Marker1", null, 0, -50, 5), Make("Marker2", null, 0, -50, 150) };
		var hill = Host.Prefab(Make("Hill"));
		Make("Waterfall", hill).AddComponent<AudioSource>();
		var scenery = Make("Scenery", null, 12, -50, 60).AddComponent<Instancelevel>();
		scenery.Levelprefab = hill;
		scenery.Makeparent = true;
		var chute = Make("Parachute", null, -10, -40, 50).AddComponent<Parachute>();
		chute.Pathparent = Make("Path");
		for (int i = 0; i < 3; i++) Make("Pathpoint" + i, chute.Pathparent, -10, -40 + i, 50 + 20 * i);
		chute.Speed = 10;
		var man = Make("Parachuteman", chute.gameObject).AddComponent<Instancelevel>();
		man.Levelprefab = Host.Prefab(Make("Parachutist"));
		man.Makeparent = true;
		var light = Make("Lights", null, -5, -48, 10).AddComponent<Lighteffect>();
		light.Lighttex = new[] { new Sprite { name = "Light1" }, new Sprite { name = "Light2" }, new Sprite { name = "Light3" } };
	}
}
