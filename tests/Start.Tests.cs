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
		float black = Engine.Drawn.Find(i => i.texture != null && i.rect.width == Screen.width).alpha;
		Assert.InRange(black, 0.1f, 0.9f);
		Assert.True(GC.showAllGUI);
		Play("wait 2");
		Assert.False(GC.showAllGUI);
	}
}
