/*
 * Plays Unity levels under xUnit and checks their scripted motion: each test opens a level,
 * advances time or frames, then inspects transforms, sprite names or a private counter read by
 * reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class Scripttests : Game
{
	[Fact]
	public void D1_the_circle_camera_orbits_its_player()
	{
		Open("Level3");
		Wait(1);
		var c = Obj("Circlecam").transform;
		float a = c.eulerAngles.y;
		Wait(0.5f);
		// Precision 1 compares the yaw rounded to one decimal, so any turn over half a second
		// passes.
		Assert.NotEqual(a, c.eulerAngles.y, 1);
		var d = c.position - Cart.transform.position;
		// Zeroing y measures only the horizontal orbit radius, which must round to 2.
		Assert.Equal(2, new Vector3(d.x, 0, d.z).magnitude, 2);
	}

	[Fact]
	public void D2_engine2_counts_the_track_points_the_player_passes()
	{
		Open("Level3");
		Until(() => Cart.transform.position.z > 41);
		// Currentpoint is private, so reflection reads it from the cart's Engine2.
		var count = typeof(Engine2).GetField("Currentpoint", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.Equal(3, count.GetValue(Cart.GetComponent<Engine2>()));
	}

	[Fact]
	public void D3_the_parachute_flies_its_path_and_turns_at_each_end()
	{
		Open("Level3");
		Wait(5);
		Assert.Equal(70, Obj("Parachute").transform.position.z, 0);
		Wait(10.5f);
		Assert.Equal(180, Obj("Parachuteman").transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void D4_lights_cycle_their_sprites()
	{
		Open("Level3");
		var seen = new HashSet<string>();
		for (int i = 0; i < 12; i++)
		{
			Host.Frame();
			seen.Add(Obj("Lights").GetComponent<SpriteRenderer>().sprite.name);
		}
		// Set equality fails if any of the three sprites is missed in twelve frames, or if any
		// other sprite appears.
		Assert.Equal(new HashSet<string> { "Light1", "Light2", "Light3" }, seen);
	}

	[Fact]
	public void D5_the_tutorial_finger_moves_while_the_game_is_paused()
	{
		Open("Level1", 1);
		Wait(8.1f);
		var f = Obj("Finger").transform;
		float y = f.localPosition.y;
		Wait(0.2f);
		Assert.NotEqual(y, f.localPosition.y, 2);
	}
}
