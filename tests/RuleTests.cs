/*
 * Each test plays a short script through Game.Play, pinning down one branch that the job tests
 * rely on. The branches are the car's bounds for cleaning, disabled buttons, Escape, each car's
 * own sprites and places, an undressed final ride, and the welding trigger outside the wash.
 */
using Xunit;

// The rules and branches that the jobs rest on, played through examples/Play.
public class RuleTests
{
	[Fact]
	public void ToolCleansOnlyWithinTheCarsBounds()
	{
		// Each of the first four drags ends just past one edge: left, right, bottom, top. Mud
		// stays at alpha 1. A drag to (3.63, 1.4), just inside, lowers it. mud[0] is the show from
		// ToWash.
		string output = Game.Play(Game.ToWash(1) + @"
			tap brush1Btn
			wait 1.1
			drag brush1 -3.5 0 0.2
			drag brush1 3.65 0 0.2
			drag brush1 0 -1.28 0.2
			drag brush1 0 1.42 0.2
			show mud
			drag brush1 3.63 1.4 0.2
			show mud");

		Assert.Equal(1, Game.Alpha(Game.Shown(output, "mud")[1]));
		Assert.True(Game.Alpha(Game.Shown(output, "mud")[2]) < 1);
	}

	[Fact]
	public void DisabledButtonKeepsTheTapFromTheGame()
	{
		// brush2Btn is disabled from the start. brush1Btn's first tap goes through, and only its
		// second reports "disabled", exactly once.
		string output = Game.Play(Game.ToWash(1) + "tap brush2Btn\ntap brush1Btn\ntap brush1Btn\nwait 1.1\nshow brush2\nshow brush1");

		Assert.Contains("brush2Btn is disabled\n", output);
		Assert.Single(output.Split('\n'), line => line == "brush1Btn is disabled");
		Assert.Contains("no brush2", output);
		Assert.StartsWith("brush1: position (3.932, -2.043, 0)", Game.Shown(output, "brush1")[0]);
	}

	[Fact]
	public void EscapeInSelectGoesBackToTheMenuWhichComesInAtOnce()
	{
		// After Escape in level 1 the menu car reaches its place within 7.2 s. The first start
		// needs more than 9 s for that.
		string output = Game.Play("tap playBtn\nwait 1.5\nkey Escape\nwait 7.2\nshow car");

		Assert.Contains("level 1\nad: AdMob interstitial\nad: AdMob interstitial loaded\nlevel 0\n", output);
		Assert.StartsWith("car: position (0.25, -1.179, 0)", Game.Shown(output, "car")[0]);
	}

	[Theory]
	[InlineData(1, "(-1.519, 0.113, 0)", "(1.71, -0.57, 0)", "(-2.215, -2.124, 0)", "(1.964, -0.616, 0)")]
	[InlineData(2, "(-1.218, -0.092, 0)", "(1.56, -0.51, 0)", "(-2.223, -2.217, 0)", "(1.956, -0.718, 0)")]
	[InlineData(4, "(-1.649, 0.186, 0)", "(1.611, -0.526, 0)", "(-2.258, -2.099, 0)", "(1.981, -0.582, 0)")]
	public void EachCarGetsItsOwnSpritesAndPlaces(int car, string storyTyre, string washAirPipe, string decorationTyre, string finalTyre)
	{
		// The car shows are indexed as follows: 0 is the story, 1 is after SecondRow, 2 is after
		// choosing colour 2, and 3 is in the final level. The tyre shows are the story, then the
		// decoration, then the final level. Car 3 is covered in JobTests.
		string output = Game.Play(Game.ToWash(car) + "show waterOnCar\n" + Game.FirstRow + Game.SecondRow
			+ "show car\nshow carTyre1\ntap colourBtn MainCat 2\ntap imageBtn2 SubCata 2\nshow car\ntap nextBtn\nwait 0.1\nshow car\nshow carTyre1");
		string[] cars = Game.Shown(output, "car");
		string[] tyres = Game.Shown(output, "carTyre1");

		Assert.Contains("sprite \"car " + car + "\"", cars[0]);
		Assert.Contains("sprite \"mud on car " + car + "\"", Game.Shown(output, "mud")[0]);
		Assert.StartsWith("carTyre1: position " + storyTyre, tyres[0]);
		Assert.Contains("sprite \"water animation 4 on car " + car + "\"", Game.Shown(output, "waterOnCar")[0]);
		Assert.StartsWith("airPipe: position " + washAirPipe, Game.Shown(output, "airPipe")[0]);
		Assert.Contains("sprite \"car " + car + "\"", cars[1]);
		Assert.StartsWith("carTyre1: position " + decorationTyre, tyres[1]);
		Assert.Contains("sprite \"car" + car + "Color2\"", cars[2]);
		Assert.Contains("sprite \"car" + car + "Color2\"", cars[3]);
		Assert.StartsWith("carTyre1: position " + finalTyre, tyres[2]);
	}

	[Fact]
	public void FinalRideWithoutChoicesShowsNoStickerAndReplayLeadsToTheCars()
	{
		// Without Dressing, the logged names carry Color0 and CarTyre0 and no Logo object exists.
		// replayBtn then loads level 1.
		string output = Game.Play(Game.ToWash(3) + Game.FirstRow + Game.SecondRow + "tap nextBtn\nwait 0.1\nshow Logo\ntap replayBtn");

		Assert.Contains("CAR NUMBER IS: car3Color0\nTYRE NUMBER IS: CarTyre0\n", output);
		Assert.Contains("no Logo", output);
		Assert.EndsWith("level 1\n", output);
	}

	[Fact]
	public void WeldingTriggerWorksOnlyInTheWash()
	{
		// touch makes the blank crack object through GameObject.Find, which is why "crack:
		// position" is printed while no sparkAnim appears.
		string output = Game.Play("add rod CollisionScript\ntouch rod crack\nwait 4.1\nshow sparkAnim\nshow crack");

		Assert.Contains("Trigger \n", output);
		Assert.DoesNotContain("weldingMac*******", output);
		Assert.Contains("no sparkAnim", output);
		Assert.Contains("crack: position", output);
	}
}
