using System.Linq;
using UnityEngine;
using Xunit;

public class WeekTests : Session
{
	static DayController DC { get { return Get<DayController>(); } }

	[Fact]
	public void ADayWithoutEventsLowersTheKarmaAndTheNextDayFollowsIt()
	{
		GC.dayDuration = 4;
		Play("wait 4.5");
		Assert.False(Obj("MoveLeftButton").activeSelf);
		// Capture the darkness just after the day ends so the next check shows the screen fading
		// back in.
		float dark = Engine.Drawn.Find(i => i.texture != null && i.rect.width == Screen.width).alpha;
		Play("wait 1");
		Assert.True(Engine.Drawn.Find(i => i.texture != null && i.rect.width == Screen.width).alpha > dark);
		Walk(5);
		Play("wait 3");
		Assert.Contains("Days: Monday", Printed);
		Assert.Equal(2, GC.karma);
		// Monday's cloud set 2, Sky2, light 2/7 and audio 2 all line up with karma 2.
		Assert.Equal(new[] { 2 }, Enumerable.Range(0, 7).Where(i => DC.cloudAndGarbageSets[i].activeSelf));
		Assert.Equal("Sky2", Texture(GameObject.FindWithTag("Sky")));
		Assert.Equal(2 / 7f, Get<Light>().intensity, 3);
		Assert.Equal(20, DC.rain.emissionRate);
		Assert.Equal(3, Get<RainDropImpactManager>().drops.Count(d => d.renderer.enabled));
		Assert.Equal(5, Get<TrafficLight>().openFreq);
		Assert.Equal(3, Get<TrafficLight>().closeFreq);
		Assert.Equal(3, Get<Spawner>().carSpawnFreq);
		Assert.Equal(15, Get<Spawner>().birdSpawnFreq);
		Assert.Equal(2, Get<ParticleEmitter>("Smoke Trail").maxEnergy);
		Assert.Same(GC.audios[2], GC.music);
		Assert.Equal(0, Player.transform.position.x);
		Assert.Equal(-4.6f, Get<Motorbike>().transform.position.x);
		// The new day does not start until the intro has run for 10 more seconds.
		Assert.Equal(0, GC.currDay);
		Play("wait 10");
		Assert.Equal(1, GC.currDay);
		Assert.True(GC.music.isPlaying);
		Play("wait 2");
		Assert.True(GC.showAllGUI && Obj("MoveLeftButton").activeSelf);
	}

	[Fact]
	public void KarmaMovesByTheEventsFoundAndTheNightShowsThem()
	{
		GC.dayDuration = 2;
		Play("wait 15.5");
		Assert.Equal(2, GC.karma);
		Click(Obj("Nest"));
		Click(Obj("Kid"));
		Assert.Equal(2, GC.discoveredEventsToday);
		Play("wait 6");
		Assert.Contains("Days: Tuesday", Printed);
		Assert.Equal(3, GC.karma);
		Assert.True(DC.eventObjects[1].activeInHierarchy && DC.eventObjects[17].activeInHierarchy);
		Assert.False(DC.eventObjects[12].activeInHierarchy);
		Assert.Same(GC.audios[0], GC.music);
		Assert.Equal(0, GC.discoveredEventsToday);
		// Each tuple is (found, from, to). No events keeps 0 at 0, one event keeps 4, three raise
		// 4 to 5, four raise 5 to 6, and six stay at 6.
		foreach ((int found, int from, int to) in new[] { (0, 0, 0), (1, 4, 4), (3, 4, 5), (4, 5, 6), (6, 6, 6) })
		{
			GC.karma = from;
			GC.discoveredEventsToday = found;
			DC.Show();
			Assert.Equal(to, GC.karma);
			if (to == 0) Assert.True(Get<Spawner>().birdSpawnFreq == Mathf.Infinity && DC.rain.emissionRate == 540);
		}
		// These checks see only the last Show, which left karma at 6.
		Assert.Equal(0, Get<ParticleEmitter>("Smoke Trail").maxEnergy);
		Assert.True(DC.insects.All(i => i.activeSelf));
		Assert.Equal(3, Get<Spawner>().birdSpawnFreq);
	}

	[Fact]
	public void AfterTheSeventhDayTheBadEndingAsksToPlayAgain()
	{
		GC.dayDuration = 1;
		// Seven one-second days plus their nights fit inside 110 seconds.
		Play("wait 110");
		Assert.Contains("Days: Sunday", Printed);
		Assert.True(Obj("EndScene").activeSelf && Obj("BadTV").activeSelf);
		// Sampling twelve frames 0.02 s apart must find exactly two textures, so the TV flickers
		// between them.
		Assert.Equal(2, Enumerable.Range(0, 12).Select(i => { Play("wait 0.02"); return Texture(Obj("BadTV")); }).Distinct().Count());
		Play("wait 8");
		Assert.Contains("Each one of us chooses how to live our own life, and how to take life's events.", Printed);
		Assert.Contains("PlayAgainW: Play Again?", Printed);
		GC.money = 40;
		// The click at these screen coordinates answers "Play Again", which resets both money and
		// day.
		Play("click 288 320", "wait 3.5");
		Assert.Equal(0, GC.money);
		Assert.Equal(0, GC.currDay);
		Assert.False(Obj("EndScene").activeSelf);
	}

	[Fact]
	public void NoShowsTheGoodPictureAndTheCredits()
	{
		GC.dayDuration = 1;
		// The click at 672 320 answers the ending prompt the other way and leads to the good
		// picture.
		Play("wait 120", "click 672 320", "wait 7");
		Assert.Equal("GoodEnd", Texture(Obj("EndScene")));
		Assert.False(Obj("BadTV").activeSelf);
		Assert.False(Camera.main.transform.GetChild(0).renderer.enabled);
		Assert.Contains("Title: Art & Animation", Printed);
	}
}
