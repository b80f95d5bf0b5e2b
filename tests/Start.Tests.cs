using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : Session
{
	[Fact]
	public void StreetLoadsFadesInAndTheDayRuns()
	{
		GC.dayDuration = 2;
		Play("wait 0.5");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("Money: 0", Printed);
		// At 0.5 s the full-screen fade texture should be partly transparent, so the fade-in is
		// still running.
		float black = Engine.Drawn.Find(i => i.texture != null && i.rect.width == Screen.width).alpha;
		Assert.InRange(black, 0.1f, 0.9f);
		Assert.True(GC.showAllGUI);
		Play("wait 2");
		Assert.False(GC.showAllGUI);
	}

	[Fact]
	public void ABadCommandIsAnsweredAndTheNextIsPlayed()
	{
		Console.SetIn(new StringReader("hold left\nwait 0.5\nhold right 0.5\n"));
		Program.Main(new string[0]);
		Assert.Contains("commands: wait S", Printed);
		// The bad command moves nothing, so only the half-second at speed 3 counts: 3 × 0.5 = 1.5.
		Assert.Equal(1.5f, Player.transform.position.x, 1);
	}
}
