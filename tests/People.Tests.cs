using System.Linq;
using UnityEngine;
using Xunit;

public class PeopleTests : Session
{
	[Fact]
	public void APasserByStopsToTalkAndFromTheFifthTalkItCounts()
	{
		GameObject neighbour = Obj("Neighbour");
		Talk talk = neighbour.GetComponent<Talk>();
		Play("wait 0.1");
		for (int i = 0; i < 5; i++)
		{
			GC.karma = i % 2 == 0 ? 0 : 6;
			Click(neighbour);
			Assert.True(neighbour.GetComponent<PassingObject>().halt);
			Assert.False(Player.controllable);
			Assert.Equal(0, neighbour.GetComponent<AnimatedTextureExtendedUV>().lastState);
			string said = Printed.Trim().Split('\n').Last();
			string[] allowed = talk.hintTalk.Concat(GC.karma == 0 ? talk.badTalk : talk.niceTalk).ToArray();
			Assert.Contains(allowed, s => said.EndsWith(s));
			Assert.Equal(i == 4 ? 1 : 0, GC.discoveredEventsToday);
			Play("wait 4.1");
			Assert.False(neighbour.GetComponent<PassingObject>().halt);
			Assert.True(Player.controllable);
		}
		Assert.Equal(1, GC.eventProgression[8]);
		Click(Obj("Baker"));
		Assert.Contains("Today we have fresh bread! And the kids love our cakes.", Printed);
		Assert.True(Obj("Baker").audio.isPlaying);
	}

	GameObject CrossUntilTheGirlComes()
	{
		GameObject girl = GC.girl;
		for (int i = 0; i < 100 && !girl.activeSelf; i++)
		{
			Walk(i % 2 == 0 ? 5.5f : 7.5f);
			Play(i % 2 == 0 ? "hold right 0.3" : "hold left 0.3");
		}
		Assert.True(girl.activeSelf);
		return girl;
	}

	[Fact]
	public void AtKarmaFourTheGirlFirstWalksAwayInSlowMotion()
	{
		GC.karma = 4;
		GameObject girl = CrossUntilTheGirlComes();
		Assert.InRange(Mathf.Abs(girl.transform.position.x - Player.transform.position.x), 7, 12);
		Assert.Equal(System.Math.Sign(girl.transform.position.x - Player.transform.position.x), girl.GetComponent<PassingObject>().direction);
		Assert.False(Player.controllable);
		Play("wait 1");
		Assert.True(Time.timeScale < 0.5f);
		Play("wait 2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(girl.activeSelf);
		Assert.Equal(1, GC.eventProgression[9]);
		Assert.True(Player.controllable);
		CrossUntilTheGirlComes();
		Assert.True(Player.controllable);
		Play("wait 1.7");
		Assert.False(girl.activeSelf);
	}

	[Fact]
	public void AtKarmaSixTheGirlWalksTowardsHimAndHerWordsBringTheGoodEnding()
	{
		GC.karma = 6;
		GameObject girl = CrossUntilTheGirlComes();
		Assert.InRange(Mathf.Abs(girl.transform.position.x - Player.transform.position.x), 11, 16);
		Assert.Equal(-System.Math.Sign(girl.transform.position.x - Player.transform.position.x), girl.GetComponent<PassingObject>().direction);
		Click(girl);
		Assert.Contains(girl.GetComponent<TalkGirl>().talk, Printed);
		Play("wait 9.5");
		Assert.Equal("GoodEnd", Texture(Obj("EndScene")));
		Assert.Equal(1, Camera.main.transform.position.y);
		Assert.False(Camera.main.transform.GetChild(0).renderer.enabled);
		Play("wait 3");
		Assert.Contains("In life, who sows...hartvests", Printed);
		Play("wait 5");
		Assert.Contains("Title: Art & Animation", Printed);
		Assert.Contains("Name: Alex Marsh", Printed);
	}

	[Fact]
	public void CreditsRollOverAndOverAndHomeGoesBackToTheMenuOnce()
	{
		GC.GetComponent<Credits>().ShowCredits();
		Play("wait 16");
		Assert.Contains("Title: Game Design & Programming", Printed);
		Assert.Contains("Title: Music & Sound", Printed);
		Assert.Contains(Engine.Drawn, i => i.style == "ButtonHome");
		Play("wait 20");
		Assert.Equal(2, Printed.Split("Title: Art & Animation").Length - 1);
		Play("click 96 80", "click 96 80", "wait 3.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Camera.main.GetComponent<MenuCamera>());
		Play("wait 1");
		Assert.InRange(Engine.Drawn.Single().alpha, 0.1f, 0.9f);
		Play("wait 3");
		Assert.Equal(0, Application.loadedLevel);
	}
}
