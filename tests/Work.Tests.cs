/*
 * Checks pizza delivery, payment, karma-dependent thanks, and the motorbike's mounting, steering,
 * dismounting and shop upgrade in a simulated play session. Each test drives the scene with the
 * Walk, Click and scripted Play commands from Session. It then checks printed text, money and
 * karma on GC, and object state. Order is the shared helper that places an order and returns the
 * door that is waiting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorkTests : Session
{
	/// <summary>
	/// Clicks PizzaDoor, waits 2.6 seconds, then returns the one door flagged waitingForPizza;
	/// Single throws if no door or several doors are waiting, which fails the test.
	/// </summary>
	Door Order()
	{
		Walk(2);
		Click(Obj("PizzaDoor"));
		Play("wait 2.6");
		return Get<PizzaSystem>().doors.Select(d => d.GetComponent<Door>()).Single(d => d.waitingForPizza);
	}

	[Fact]
	public void DeliveringTwoPizzasPaysTwentyFiveEach()
	{
		Door door = Order();
		Assert.Contains("Hey boy! There is pizza for delivery. Pronto, pronto!", Printed);
		Assert.Contains("PizzaOrder: " + door.streetName + " , " + door.number, Printed);
		Walk(door.transform.position.x);
		Click(door.gameObject);
		Assert.Contains("Thanks, here is your money.", Printed);
		// The money lines are checked only after this wait, so payment arrives some time after the
		// thanks.
		Play("wait 3");
		Assert.Contains("Money: +25", Printed);
		Assert.Contains("Money: 25", Printed);
		// The served door is deactivated, so the second Order finds a waiting door again; a final
		// total of 50 shows each delivery pays 25.
		Assert.False(door.gameObject.activeSelf);
		door = Order();
		Walk(door.transform.position.x);
		Click(door.gameObject);
		Play("wait 3");
		Assert.Equal(50, GC.money);
	}

	[Fact]
	public void AWrongDoorSaysNotHereAndTheThanksFollowTheKarma()
	{
		Door door = Order();
		Door wrong = Get<PizzaSystem>().doors.Select(d => d.GetComponent<Door>()).First(d => d != door);
		// Karma is 1 here and 5 at the right door, where the thanks line changes to the warmer
		// one.
		GC.karma = 1;
		Walk(wrong.transform.position.x);
		Click(wrong.gameObject);
		Play("wait 2.5");
		Assert.Contains("Get lost, I never ordered that!", Printed);
		Assert.True(door.waitingForPizza);
		Assert.Equal(0, GC.money);
		GC.karma = 5;
		Walk(door.transform.position.x);
		Click(door.gameObject);
		Play("wait 3");
		Assert.Contains("Thank you so much, dear!", Printed);
		Assert.Equal(25, GC.money);
	}

	[Fact]
	public void TheMotorbikeCarriesHimAndItsWheelsTurnHisWay()
	{
		Motorbike bike = Get<Motorbike>();
		Rotate wheel = bike.GetComponentInChildren<Rotate>();
		Walk(-4);
		Click(bike.gameObject);
		Assert.True(bike.mounted && !Player.renderer.enabled);
		Assert.Equal(6, Player.speed);
		Assert.Equal(Player.transform, bike.transform.parent);
		Assert.Equal(-4.6f, bike.transform.position.x, 2);
		Assert.Equal("Motorbike_Ridden", Texture(bike.gameObject));
		Engine.Axis = 1;
		Play("wait 0.5");
		Assert.Equal(1, wheel.direction);
		Assert.True(wheel.transform.rotation.z < 0);
		// The bike starts at -4.6, and half a second at speed 6 carries it 3 units, to -1.6.
		Assert.Equal(-1.6f, bike.transform.position.x, 1);
		Engine.Axis = -1;
		Play("wait 0.1");
		Assert.Equal(-1, wheel.direction);
		Assert.Equal(-1, bike.renderer.material.GetTextureScale("_MainTex").x);
		Engine.Axis = 0;
		Play("wait 0.1");
		Assert.Equal(0, wheel.direction);
		Vector3 smoke = bike.transform.GetChild(0).position;
		// Direction 0 keeps the last flip of -1, and setting -1 again leaves child 0 where it was.
		bike.SetDirection(0);
		Assert.Equal(-1, bike.renderer.material.GetTextureScale("_MainTex").x);
		bike.SetDirection(-1);
		Assert.Equal(smoke, bike.transform.GetChild(0).position);
		Click(bike.gameObject);
		Assert.False(bike.mounted);
		Assert.Equal(3, Player.speed);
		Assert.Null(bike.transform.parent);
		Play("hold right 0.5");
		// After dismounting, the player moves without the bike, which stays near -2.2 with no
		// parent.
		Assert.Equal(-2.2f, bike.transform.position.x, 1);
	}

	[Fact]
	public void TheDismounterGetsHimOffTheBike()
	{
		Motorbike bike = Get<Motorbike>();
		// Holding left from x -31 ends the ride.
		bike.transform.position = new Vector3(-31, -0.864f, -1.5f);
		Walk(-31);
		Click(bike.gameObject);
		Play("hold left 0.5");
		Assert.False(bike.mounted);
		Assert.True(Player.renderer.enabled);
	}

	[Fact]
	public void TheShopSellsTheNewBikeOnlyForThreeHundred()
	{
		Motorbike bike = Get<Motorbike>();
		Walk(-9);
		Click(Obj("MotorbikeShop"));
		Play("wait 4.5");
		Assert.Contains("With the new VX-500 motorbike you will fly!.Come back when you have enough money.", Printed);
		Assert.Equal("Motorbike", Texture(bike.gameObject));
		GC.money = 320;
		Click(Obj("MotorbikeShop"));
		Assert.Contains("So you come for the New VX-500 super motorbike? It will be 300$. Enjoy it!", Printed);
		// Money is unchanged at 3.5 seconds and charged by 4.5 seconds: 320 - 300 = 20.
		Play("wait 3.5");
		Assert.Equal(320, GC.money);
		Play("wait 1");
		Assert.Equal(20, GC.money);
		Assert.Equal("Motorbike_VX500", Texture(bike.gameObject));
		Assert.Equal(9, bike.speed);
		Walk(-4.6f);
		Click(bike.gameObject);
		Assert.Equal("Motorbike_VX500_Ridden", Texture(bike.gameObject));
		Assert.Equal(9, Player.speed);
	}
}
