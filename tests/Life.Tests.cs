using System.Linq;
using UnityEngine;
using Xunit;

public class LifeTests : Session
{
	static GameObject[] Clones(string name) { return Engine.Scene.Where(g => g.name == name + "(Clone)").ToArray(); }

	[Fact]
	public void SpawnersBringPeopleCarsAndBirdsThatPassAndGo()
	{
		Spawner sp = Get<Spawner>();
		sp.personSpawnFreq = sp.carSpawnFreq = 0.2f;
		Play("wait 6");
		GameObject[] people = new[] { "Walker Man", "Walker Woman" }.SelectMany(Clones).ToArray();
		Assert.True(people.Length > 10);
		Assert.Empty(Clones("Walker Clothes Man"));
		Assert.All(people, p => Assert.Equal(p.transform.position.x < 0 ? 1 : -1, p.GetComponent<PassingObject>().direction));
		GameObject[] cars = new[] { "Car Red", "Car Blue" }.SelectMany(Clones).ToArray();
		Assert.All(cars, c =>
		{
			int way = c.GetComponent<PassingObject>().direction;
			Assert.Equal(way, c.renderer.material.GetTextureScale("_MainTex").x);
			Assert.Equal(way, c.transform.GetChild(1).GetComponent<Rotate>().direction);
			Assert.Equal(way == 1 ? -1 : 1.5f, c.transform.GetChild(0).position.x - c.transform.position.x, 2);
			Assert.Equal(1, c.transform.GetChild(0).particleEmitter.maxEnergy);
		});
		Assert.Contains(cars, c => c.transform.position.x > 0);
		Assert.Contains(Clones("Bird Passing"), b => b.GetComponent<PassingObject>().direction == 1 && b.GetComponent<AnimatedTextureExtendedUV>().inverse);
		GC.eventProgression[3] = 3;
		Play("wait 6");
		Assert.NotEmpty(Clones("Walker Clothes Man"));
		GameObject person = people[0];
		person.transform.position = new Vector3(45.8f, -1.2f, 0);
		Play("wait 0.1");
		Assert.False(person);
		GameObject cloud = Obj("Cloud");
		cloud.transform.position = new Vector3(-42.3f, 5, 5);
		Play("wait 0.1");
		Assert.Equal(43, cloud.transform.position.x, 0);
	}

	[Fact]
	public void TrafficLightTurnsRedHaltsTheCarsAndStopsHimWalking()
	{
		TrafficLight tl = Get<TrafficLight>();
		Play("wait 4.1");
		Assert.False(tl.open);
		Assert.Equal("Background_Crossing_redsignal", Texture(Obj("Lamp1")));
		GameObject car = (GameObject)Object.Instantiate(Get<Spawner>().cars[0], new Vector3(-12, -1.3f, -0.6f), Quaternion.identity);
		car.GetComponent<PassingObject>().direction = -1;
		Play("wait 0.5");
		float halted = car.transform.position.x;
		Play("wait 1");
		Assert.Equal(halted, car.transform.position.x);
		Walk(-13.4f);
		Play("hold left 0.2");
		Assert.InRange(Player.transform.position.x, -13.45f, -13.1f);
		Play("wait 3");
		Assert.True(tl.open);
		Assert.Equal("Background_Crossing_greensignal", Texture(Obj("Lamp2")));
		Assert.True(car.transform.position.x < halted);
		Play("hold left 0.5");
		Assert.True(Player.transform.position.x < -14.3f);
	}

	[Fact]
	public void RainDropsFollowTheIntensityAndBubblesRiseInTurn()
	{
		RainDropImpactManager rain = Get<RainDropImpactManager>();
		foreach ((int intensity, int shown) in new[] { (0, 12), (1, 7), (2, 3), (3, 0) })
		{
			rain.SetIntensity(intensity);
			Assert.Equal(shown, rain.drops.Count(d => d.renderer.enabled));
		}
		rain.SetIntensity(1);
		Vector3[] before = rain.drops.Select(d => d.transform.localPosition).ToArray();
		Play("wait 0.2");
		Assert.All(Enumerable.Range(0, 7), i => Assert.NotEqual(before[i], rain.drops[i].transform.localPosition));
		Assert.All(Enumerable.Range(7, 5), i => Assert.Equal(before[i], rain.drops[i].transform.localPosition));
		Assert.All(rain.drops.Take(7), d => Assert.InRange(d.transform.localPosition.y, rain.lowerYLimit, rain.higherYLimit));
		Assert.Equal(32, rain.drops[0].GetComponent<AnimatedTextureExtendedUV>().fps);
		BubblesSpawner bubbles = Get<BubblesSpawner>();
		Play("wait 1.4");
		Assert.True(bubbles.bubbles[0].renderer.enabled);
		Assert.Equal(bubbles.transform.position, bubbles.bubbles[0].transform.position);
		Play("wait 1.1");
		Assert.False(bubbles.bubbles[0].renderer.enabled);
		Play("wait 0.5");
		Assert.True(bubbles.bubbles[1].renderer.enabled);
	}

	[Fact]
	public void SpritesStepThroughTheirCellsMirroredWhenInverseAndRestartOnANewState()
	{
		AnimatedTextureExtendedUV anim = Get<AnimatedTextureExtendedUV>("Bubble 0");
		Material m = anim.renderer.material;
		anim.UpdateValues(0, 0, 4, 10, 5);
		float[] u = Enumerable.Range(0, 30).Select(i => { Play("wait 0.02"); return m.GetTextureOffset("_MainTex").x; }).Distinct().OrderBy(x => x).ToArray();
		Assert.Equal(new[] { 0, 0.25f, 0.5f, 0.75f }, u);
		Assert.Equal(0.75f, m.GetTextureOffset("_MainTex").y);
		anim.UpdateValues(1, 2, 4, 10, 6);
		anim.inverse = true;
		Play("wait 0.02");
		Assert.Equal(new Vector2(0.75f, 0.5f), m.GetTextureOffset("_MainTex"));
		Assert.Equal(-0.25f, m.GetTextureScale("_MainTex").x);
	}
}
