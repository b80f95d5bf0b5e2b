using UnityEngine;
using Xunit;

public class MovingTests : Session
{
	[Fact]
	public void WalkingWithTheKeysMovesAtHisSpeedWithTheWalkingCellsAndThePressedButton()
	{
		Play("wait 0.1", "hold right 1");
		Assert.Equal(3, Player.transform.position.x, 1);
		Engine.Axis = 1;
		Play("wait 0.1");
		Assert.Equal(2, Player.GetComponent<AnimatedTextureExtendedUV>().lastState);
		Assert.Equal("Button_Pressed", Texture(Obj("MoveRightButton")));
		Assert.Equal("Button_Normal", Texture(Obj("MoveLeftButton")));
		Engine.Axis = 0;
		Play("hold left 0.5");
		Assert.Equal(1.8f, Player.transform.position.x, 1);
		Assert.True(Player.renderer.material.GetTextureScale("_MainTex").x < 0);
		Assert.Equal(0, Player.GetComponent<AnimatedTextureExtendedUV>().lastState);
		Assert.Equal("Button_Normal", Texture(Obj("MoveLeftButton")));
	}

	[Fact]
	public void ClickingUsesOnlyWhatIsBesideHimAndOnlyTheBikeWhileMounted()
	{
		Click(Obj("PizzaDoor"));
		Click(Obj("Sky"));
		Assert.DoesNotContain("pizza for delivery", Printed);
		Play("hold right 0.5");
		Click(Obj("PizzaDoor"));
		Assert.Contains("Hey boy! There is pizza for delivery. Pronto, pronto!", Printed);
		Play("wait 2.5");
		Walk(-4.6f);
		Click(Obj("Motorbike"));
		Assert.True(Player.mounted);
		Click(Obj("Kid"));
		Play("wait 0.5");
		Assert.DoesNotContain("kick the ball", Printed);
		Click(Obj("Motorbike"));
		Assert.False(Player.mounted);
		Walk(Obj("Kid").transform.position.x);
		Click(Obj("Kid"));
		Assert.Contains("Hey mister, can you kick the ball?", Printed);
	}

	[Fact]
	public void StairsTakeHimDownToTheLowerPartAndBackUp()
	{
		BesideTheStairs();
		Play("hold left 0.5");
		Assert.True(Player.onStairs);
		Assert.Equal(-1, Player.stairsUp);
		Play("hold right 3");
		Assert.Equal(0, GC.currSceneId);
		Assert.Equal(-8, Camera.main.transform.position.y);
		Assert.False(Player.onStairs);
		Assert.Equal(-35.9f, Player.transform.position.x, 1);
		Play("hold right 0.5");
		Assert.True(Player.onStairs);
		Assert.Equal(1, Player.stairsUp);
		Play("hold right 4");
		Assert.Equal(1, GC.currSceneId);
		Assert.Equal(0, Camera.main.transform.position.y);
		Assert.False(Player.onStairs);
		Play("hold right 0.5");
		Assert.True(Player.transform.position.x > -36);
	}

	[Fact]
	public void SceneChangersMoveTheCameraAndTheTeleportersAndMuteTheMusicInScene5()
	{
		Play("hold right 2.5");
		Assert.Equal(5, GC.currSceneId);
		Assert.Equal(12, Camera.main.transform.position.x);
		Assert.True(GC.music.mute);
		Play("hold right 4");
		Assert.Equal(6, GC.currSceneId);
		Assert.Equal(17.5f, Obj("Teleporter3").transform.position.x);
		Assert.Equal(34.5f, Obj("TeleportPoint3").transform.position.x);
		Play("hold right 4");
		Assert.True(Player.transform.position.x < 29);
		Play("hold left 3.5");
		Assert.Equal(5, GC.currSceneId);
		Assert.Equal(21.5f, Obj("Teleporter3").transform.position.x);
		Play("hold left 4.5");
		Assert.Equal(4, GC.currSceneId);
		Assert.Equal(0, Camera.main.transform.position.x);
		Assert.False(GC.music.mute);
	}

	[Fact]
	public void TeleportersCarryHimButNotAPigeon()
	{
		Walk(-33.3f);
		Assert.Equal(28.5f, Player.transform.position.x, 1);
		GameObject pigeon = Obj("Pigeon 0");
		pigeon.transform.position = Obj("Teleporter2").transform.position;
		Play("wait 0.05");
		Assert.Equal(-33.3f, pigeon.transform.position.x, 1);
	}
}

public class PhoneTests : Session
{
	public PhoneTests() : base(true) { }

	[Fact]
	public void AFingerInACornerWalksHimAndATapUsesAThing()
	{
		Play("touch 950 10 1");
		Assert.InRange(Player.transform.position.x, 3, 3.2f);
		Play("touch 10 10 0.5");
		Assert.Equal(1.5f, Player.transform.position.x, 1);
		Vector3 door = Camera.main.WorldToScreenPoint(Obj("PizzaDoor").transform.position);
		Play("touch " + door.x + " " + door.y + " 0.2");
		Assert.Contains("Hey boy!", Printed);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Printed, "Hey boy!"));
	}

	[Fact]
	public void OnTheStairsTheCornersClimbAndLiftingTheFingerLetsHimOff()
	{
		BesideTheStairs();
		Play("touch 10 10 0.5");
		Assert.True(Player.onStairs);
		Play("touch 950 10 3");
		Assert.Equal(0, GC.currSceneId);
		Assert.True(Player.finishedStairs == false && Player.onStairs == false);
	}
}
