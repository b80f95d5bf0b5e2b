using System.Linq;
using UnityEngine;
using Xunit;

public class EventsTests : Session
{
	[Fact]
	public void BakeryLightsItsWindowGathersKidsAndOpensForTheBirthday()
	{
		GameObject window = Obj("BakeryWindow");
		Click(Obj("BakeryDoor"));
		Assert.Contains("CLOSED", Printed);
		Click(window);
		Assert.True(window.renderer.enabled);
		Assert.Equal(1, GC.eventProgression[0]);
		Play("wait 2.1");
		Assert.False(window.renderer.enabled);
		Night();
		Assert.True(Obj("Bakery Kid 1").activeSelf);
		for (int day = 0; day < 2; day++) { Click(window); Night(); }
		Assert.False(window.renderer.enabled);
		Assert.True(Obj("Birthday").activeSelf && !Obj("Bakery Kid 0").activeSelf);
		Assert.Equal("BakeryDoor_Open", Texture(Obj("BakeryDoor")));
		GC.money = 30;
		Click(Obj("BakeryDoor"));
		Assert.Contains("Happy birthday! Here is a cake for you.", Printed);
		Assert.False(Player.renderer.enabled);
		Play("wait 4");
		Assert.True(Player.renderer.enabled);
		Assert.Equal(20, GC.money);
	}

	[Fact]
	public void NestMakesTheBirdPoseChangesEachNightAndAtThreeTheSecondBirdFlies()
	{
		GameObject nest = Obj("Nest"), bird = Obj("Bird");
		Vector3 home = bird.transform.position;
		Click(nest);
		Assert.True(bird.animation.isPlaying);
		Assert.Equal(1, bird.GetComponent<AnimatedTextureExtendedUV>().lastState);
		bird.transform.position += Vector3.up;
		Night();
		Assert.Equal("Nest1", Texture(nest));
		Assert.Equal(home.y, bird.transform.position.y);
		Click(nest);
		Click(nest);
		Assert.Equal(2, nest.transform.parent.GetComponent<Events>().state);
		Night();
		Click(nest);
		Night();
		Assert.Equal("Nest3", Texture(nest));
		AnimatedTextureExtendedUV bird2 = Obj("Bird2").GetComponent<AnimatedTextureExtendedUV>();
		Assert.Equal(0, bird2.lastState);
		bool inverse = bird2.inverse;
		Play("wait 2.1");
		Assert.NotEqual(inverse, bird2.inverse);
		Click(nest);
		Assert.Equal(3, GC.eventProgression[1]);
	}

	[Fact]
	public void ClothesLineBlowsTheWindLongerEachDayAndAtThreeTheManComes()
	{
		InteractiveCloth cloth = Get<InteractiveCloth>("Cloth 3");
		Click(Obj("Clothes Line"));
		Assert.False(Player.controllable);
		Assert.Equal(7, Player.GetComponent<AnimatedTextureExtendedUV>().lastState);
		Assert.Equal(3.5f, cloth.externalAcceleration.z);
		Play("wait 0.6");
		Assert.Equal(7, cloth.externalAcceleration.z);
		Play("wait 0.5");
		Assert.True(Player.controllable);
		Assert.Equal(0, cloth.randomAcceleration.z);
		Night();
		Assert.False(Obj("Cloth 0").activeSelf);
		Click(Obj("BlowHole"));
		Play("wait 2.6");
		Assert.False(Player.controllable);
		Play("wait 0.5");
		Assert.True(Player.controllable);
		Night();
		Click(Obj("Clothes Line"));
		Play("wait 6");
		Night();
		Assert.True(Obj("Line Birds").activeSelf && Obj("Clothes Man").activeSelf);
		Assert.False(Obj("Cloth 3").activeSelf);
	}

	[Fact]
	public void MusicianIsPaidStateTimesTwoPlusOneOrTheFindingIsUndone()
	{
		GameObject musician = Obj("Street Musician");
		Click(musician);
		Assert.Equal(0, GC.discoveredEventsToday);
		Assert.Equal(0, GC.eventProgression[4]);
		Assert.False(musician.GetComponent<Events>().discoveredToday);
		GC.money = 10;
		Click(musician);
		Assert.True(Obj("GuitarBox").audio.isPlaying && Obj("Artist").audio.isPlaying);
		Play("wait 1");
		Assert.Equal(9, GC.money);
		Night();
		Assert.Equal("GuitarBox0", Texture(Obj("GuitarBox")));
		Click(musician);
		Play("wait 1");
		Assert.Equal(6, GC.money);
		Night();
		Click(musician);
		Night();
		Assert.True(Obj("Concert 0").activeSelf && !Obj("Artist").activeSelf);
	}

	[Fact]
	public void PigeonsEatTheFoodHeThrowsAndMoreComeEachNight()
	{
		Walk(-15);
		Click(Obj("Pigeon 0"));
		Assert.Equal(1, Player.GetComponent<AnimatedTextureExtendedUV>().lastState);
		GameObject food = Obj("PigeonFood");
		Assert.Equal(-15, food.transform.position.x);
		Pidgeon pigeon = Get<Pidgeon>("Pigeon 0");
		Assert.True(pigeon.seeking);
		Play("wait 1");
		Assert.False(pigeon.seeking);
		Assert.Equal(2, pigeon.GetComponent<AnimatedTextureExtendedUV>().lastState);
		Night();
		Assert.Equal(-10, food.transform.position.y);
		Assert.Equal(0, pigeon.GetComponent<AnimatedTextureExtendedUV>().lastState);
		int[] counts = new int[4];
		for (int day = 0; day < 4; day++)
		{
			counts[day] = Engine.Scene.Count(g => g.tag == "Pidgeon" && g.activeInHierarchy);
			Click(Obj("Pigeon 0"));
			Play("wait 1.1");
			Night();
		}
		Assert.Equal(new[] { 2, 4, 9, 9 }, counts);
		Assert.True(Obj("Pigeons End").activeSelf);
		Assert.Equal(5.11f, Obj("Pigeon 3").transform.localPosition.x);
	}

	[Fact]
	public void PlantGrowsFlowersThenRisesAndShakesTheCamera()
	{
		GameObject plant = Obj("Plant");
		Click(plant);
		Assert.True(Obj("Flower 0").activeSelf && !Obj("Flower 1").activeSelf);
		Play("wait 2.1");
		Assert.True(Obj("Flower 1").activeSelf);
		Assert.Equal(2, Get<AnimatedTextureExtendedUV>("Flower 1").lastState);
		Night();
		Assert.True(Obj("Plant Insect 0").activeSelf);
		Click(plant);
		Play("wait 1.1");
		Assert.True(Obj("Flower 3").activeSelf);
		Night();
		Assert.True(Obj("Plant Insect 1").activeSelf);
		GC.ChangeScene(6);
		Click(plant);
		Assert.Equal(6, Player.GetComponent<AnimatedTextureExtendedUV>().lastState);
		Play("wait 0.5");
		Assert.True(Camera.main.transform.position.y != 0 || Enumerable.Range(0, 10).Any(i => { Play("wait 0.02"); return Camera.main.transform.position.y != 0; }));
		Play("wait 20");
		Assert.True(plant.GetComponent<EventPlant>().endReached);
		Assert.InRange(Obj("Plant 0").transform.position.y, 18, 19);
	}

	[Fact]
	public void WaterSplashesThenHeFishesThenTheWhaleJumps()
	{
		GameObject water = Obj("Water");
		Click(water);
		Assert.True(Obj("Splash").activeSelf && !Obj("Bubble 0").activeSelf);
		Play("wait 2.1");
		Assert.False(Obj("Splash").activeSelf);
		Night();
		Assert.True(Obj("Bubble 0").activeSelf);
		Click(water);
		Assert.Equal(5, Player.GetComponent<AnimatedTextureExtendedUV>().lastState);
		Play("wait 3.1");
		Assert.True(Obj("Splash").activeSelf);
		Assert.False(Player.controllable);
		Play("wait 1");
		Assert.True(Player.controllable);
		Night();
		Click(water);
		Play("wait 3.1");
		Assert.True(Obj("Whale").activeSelf);
		Assert.Equal(6, Player.GetComponent<AnimatedTextureExtendedUV>().lastState);
		Play("wait 2");
		Assert.False(Obj("Whale").activeSelf);
		Assert.True(Player.controllable);
	}

	[Fact]
	public void KidPlaysBallTalksKicksAndAtThreeShowsHisFinalPicture()
	{
		GameObject kid = Obj("Kid");
		Assert.Contains(true, Enumerable.Range(0, 35).Select(i => { Play("wait 0.1"); return kid.audio.isPlaying; }).ToArray());
		Click(kid);
		Assert.Contains("Hey mister, can you kick the ball?", Printed);
		Assert.False(Player.controllable);
		Play("wait 3.1");
		Assert.Equal(3, Player.GetComponent<AnimatedTextureExtendedUV>().lastState);
		Play("wait 2");
		Assert.Contains("Wow, you are good!", Printed);
		Play("wait 3");
		Assert.True(Player.controllable);
		Click(kid);
		Assert.Equal(1, GC.eventProgression[7]);
		for (int day = 0; day < 3; day++) { Night(); Click(kid); Play("wait 8.5"); }
		Assert.Equal("Kid_Final", Texture(kid));
		Assert.Contains("Thank you for playing with me every day!", Printed);
	}
}
