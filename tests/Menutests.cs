using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Menutests
{
	[Fact]
	public void Play_opens_the_level_page()
	{
		PlayerPrefs.DeleteAll();
		Scenes.Register();
		Host.Load("Menu");
		Host.Frames(2);
		Program.Click("Play");
		Host.Frames(2);
		Assert.Equal(0, Levelselectionpage.Obj.transform.position.y, 2);
	}
}
