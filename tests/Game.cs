using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts clean: no saved data, the statics the menu resets, its scene loaded; what is printed is kept in Log.
public class Game
{
	protected StringWriter Log = new StringWriter();

	protected Game()
	{
		Console.SetOut(Log);
		PlayerPrefs.DeleteAll();
		UIcontrol.Savepointpos = UIcontrol.Savepointrot = Vector3.zero;
		UIcontrol.Pickpoint = UIcontrol.Leveltargetsaved = 0;
		Menupage.Isfromlevelcomplete = Menupage.Ismute = Camfollow.Iscamlong = false;
		Time.timeScale = 1;
		Scenes.Register();
	}

	protected static void Open(string scene, int level = 3)
	{
		Menupage.Levelselected = level;
		Loading.Levelname = scene;
		Host.Load(scene);
	}

	protected static GameObject Obj(string name) => Object.FindObjectsOfType<Transform>().First(t => t.name == name).gameObject;
	protected static float Y(string name) => Obj(name).transform.position.y;
	protected static Engine Cart => Engine.Obj;
	protected static void Wait(float seconds) => Host.Frames(seconds);
	protected static void Click(string name) => Program.Click(name);
	protected static void Drag(string name, float x, float y) { Program.Drag(name, x, y); Program.Release(); }

	protected static void Until(Func<bool> done)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < 3600, "it never happened");
			Host.Frame();
		}
	}
}
