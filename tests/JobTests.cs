/*
 * Each test writes one command script, runs it through Game.Play in a new host process, and checks
 * what was printed. The checks cover the show lines' positions, sprites and alphas, the "level n"
 * lines, and the lines logged for ads, store links and sounds. Several tests build on Game.ToWash,
 * FirstRow, SecondRow and Dressing. The index into Game.Shown is therefore the count of earlier
 * shows of that name across all the joined parts.
 */
using System;
using System.Linq;
using Xunit;

// One test for each job that the game offers, played through examples/Play.
public class JobTests
{
	[Fact]
	public void MenuComesInAfterTheLogoOnTheFirstStart()
	{
		// 1.9 s is 57 frames, and the car does not exist yet. After 7.5 s more (282 frames in all)
		// it does, and 5 s later the menu buttons are checked.
		string output = Game.Play("wait 1.9\nshow car\nwait 7.5\nshow car\nwait 5\nshow playBtnTyre\nshow funStuffBtnTyre\nshow rateUsBtnTyre\nshow playBtn");

		Assert.Contains("no car", output);
		Assert.StartsWith("car: position (0.25, -1.179, 0) rotation (0, 0, 0) scale (1, 1, 1) sprite \"car animation 15\"", Game.Shown(output, "car")[0]);
		Assert.Contains("playBtnTyre: position (-2.27, -2.14, 0)", output);
		Assert.Contains("funStuffBtnTyre: position (-0.973, -2.19, 0)", output);
		Assert.Contains("rateUsBtnTyre: position (-3.575, -2.19, 0)", output);
		Assert.EndsWith("scripts iTween", Game.Shown(output, "playBtn")[0]);
	}

	[Fact]
	public void PlayLeadsToTheCarsAfterItsParticlesAndTheOtherButtonsAskTheStore()
	{
		// Both store taps go to MainMenu's handlers. The index check shows MainMenu still printed
		// before the "level 1" line appeared.
		string output = Game.Play("tap funStuffBtn FunBtnUp\ntap rateUsBtn RateBtnUp\ntap playBtn\nshow homeParticles\nwait 1.4\nshow MainMenu\nwait 0.1");

		Assert.Contains("store: more games", output);
		Assert.Contains("store: rate this game", output);
		Assert.EndsWith("particles playing", Game.Shown(output, "homeParticles")[0]);
		Assert.True(output.IndexOf("MainMenu: ", StringComparison.Ordinal) < output.IndexOf("level 1", StringComparison.Ordinal));
	}

	[Fact]
	public void SelectedCarIsShownBigAndConfirmingOpensTheStory()
	{
		// The oversized value makes int.Parse overflow, so that line prints "cannot read" and taps
		// nothing. The next line then selects car 2.
		string output = Game.Play("tap playBtn\nwait 1.5\nwait 3.1\nshow carsObj\ntap car2 selectFun 99999999999\ntap car2 selectFun 2\nwait 1\nshow car\ntap selectBtn carSelectFun\nwait 1.9\nshow Select\nwait 0.2");

		Assert.Contains("carsObj: position (-1.021, -2.01, 0)", output);
		Assert.Contains("car: position (-0.164, -0.001, 0) rotation (0, 0, 0) scale (1, 1, 1) sprite \"car 2 big\"", output);
		Assert.True(output.IndexOf("Select: ", StringComparison.Ordinal) < output.IndexOf("level 2", StringComparison.Ordinal));
		Assert.Contains("ad: AdMob interstitial loaded", output);
		Assert.Contains("cannot read: tap car2 selectFun 99999999999\n", output);
	}

	[Fact]
	public void StoryDrivesTheChosenCarInThenShowsTheShutterAndNext()
	{
		// The final "tap nextBtn / wait 9" of ToWash is swapped for a longer wait and shows.
		// Because the tap is now the script's last line, the output ends with "level 3".
		string output = Game.Play(Game.ToWash(3).Replace("tap nextBtn\nwait 9\n", "wait 13.2\nshow car\nshow shutter\nshow nextBtn\ntap nextBtn\n"));

		Assert.Contains("sprite \"car 3\"", Game.Shown(output, "car")[0]);
		Assert.StartsWith("mud: position (-3.366, 0.902, 0) rotation (0, 0, 0) scale (1, 1, 1) sprite \"mud on car 3\"", Game.Shown(output, "mud")[0]);
		Assert.StartsWith("carTyre1: position (-1.728, 0.217, 0)", Game.Shown(output, "carTyre1")[0]);
		Assert.StartsWith("car: position (50.72, 0, 0)", Game.Shown(output, "car")[1]);
		Assert.Contains("shutter: position (51.93, 0, 0)", output);
		Assert.Contains("nextBtn: position (52.46, 3.1, 0)", output);
		Assert.EndsWith("level 3\n", output);
	}

	[Fact]
	public void WashFirstRowCleansTheMudAndDustThenSoapsWetsAndDriesTheCar()
	{
		string output = Game.Play(Game.ToWash(2) + "show car\nshow brush1Btn\n" + Game.FirstRow);

		// Index 1 because index 0 is the story's car shown inside ToWash.
		Assert.StartsWith("car: position (-3.52, -0.78, 0) rotation (0, 0, 0) scale (1, 1, 1) sprite \"car 2\"", Game.Shown(output, "car")[1]);
		Assert.EndsWith("scripts tk2dButton", Game.Shown(output, "brush1Btn")[0]);
		// mud[0] comes from ToWash, and mud[1] comes from after FirstRow's 2.5 s brush drag.
		Assert.True(Game.Alpha(Game.Shown(output, "mud")[1]) <= 0.3f);
		Assert.True(Game.Alpha(Game.Shown(output, "dust")[0]) <= 0.3f);
		Assert.Contains("bbl50: position", output);
		Assert.Contains("no bbl51", output);
		Assert.Equal(0, Game.Alpha(Game.Shown(output, "waterOnCar")[0]));
		// drop1 is fully visible after the shower and below zero after the towel.
		Assert.Equal(1, Game.Alpha(Game.Shown(output, "drop1")[0]));
		Assert.True(Game.Alpha(Game.Shown(output, "drop1")[1]) < 0);
		Assert.StartsWith("nextBtn: position (1.942, 1.95, 0)", Game.Shown(output, "nextBtn")[0]);
	}

	[Fact]
	public void WashSecondRowWeldsBrushesBlowsPumpsAirAndFillsPetrol()
	{
		string output = Game.Play(Game.ToWash(3) + Game.FirstRow + Game.SecondRow);

		Assert.Contains("weldingMac*******", output);
		Assert.Contains("alpha 1 order 0 animating", Game.Shown(output, "sparkAnim")[0]);
		// CrackDust starts fully visible after welding and has faded to zero or below after the
		// brush3 drag.
		Assert.Equal(1, Game.Alpha(Game.Shown(output, "CrackDust")[0]));
		Assert.True(Game.Alpha(Game.Shown(output, "CrackDust")[1]) <= 0);
		Assert.EndsWith("particles playing", Game.Shown(output, "blowerParticle")[0]);
		Assert.StartsWith("airPipe: position (1.58, -0.53, 0)", Game.Shown(output, "airPipe")[0]);
		Assert.Contains("sprite \"petrol lid open\"", Game.Shown(output, "petrolLid")[0]);
		Assert.Contains("sprite \"petrol lid closed\"", Game.Shown(output, "petrolLid")[1]);
		// The output ends with the load of level 4 followed by the two sounds.
		Assert.EndsWith("level 4\nsound wellDoneSound\nsound yeeWithClappingSound\n", output);
	}

	[Fact]
	public void DecorationDressesTheCarAndItsBackButtonsLeadToTheWashAndTheCars()
	{
		string output = Game.Play(Game.ToWash(3) + Game.FirstRow + Game.SecondRow + Game.Dressing + @"
			show imageBtn4
			show carTyre1
			show car
			show nextBtn
			show carSticker
			wait 3
			show objectsMenu
			tap backBtn
			wait 0.1
			tap backBtn");

		// Indices [^1] take the last show of a name, which here comes after Dressing.
		Assert.Contains("sprite \"sticker4\"", Game.Shown(output, "imageBtn4")[0]);
		Assert.StartsWith("carTyre1: position (-1.922, -2.066, 0)", Game.Shown(output, "carTyre1")[1]);
		Assert.Contains("sprite \"CarTyre3\"", Game.Shown(output, "carTyre1")[1]);
		Assert.Contains("sprite \"car3Color1\"", Game.Shown(output, "car")[^1]);
		Assert.StartsWith("nextBtn: position (2.756, 1.89, 0)", Game.Shown(output, "nextBtn")[1]);
		Assert.Contains("sprite \"sticker2\"", Game.Shown(output, "carSticker")[0]);
		Assert.StartsWith("objectsMenu: position (0, 0, 0) rotation (0, 0, 0) scale (1, 1, 1)", Game.Shown(output, "objectsMenu")[0]);
		// The first backBtn loads level 3. The second, after 3 frames, logs the ad alert and loads
		// level 1.
		Assert.EndsWith("level 3\nad: Leadbolt alert\nlevel 1\n", output);
	}

	[Fact]
	public void FinalRideShowsTheDressedCarAndItsButtonsLeadHomeAndToTheStore()
	{
		string output = Game.Play(Game.ToWash(3) + Game.FirstRow + Game.SecondRow + Game.Dressing + @"
			tap nextBtn
			wait 0.1
			show carTyre1
			show Logo
			wait 13.1
			show car
			show btnBackImage1
			tap rateUsBtn
			tap homeBtn");

		// The dressed car's sprite name is logged as the final level starts.
		Assert.Contains("CAR NUMBER IS: car3Color1", output);
		Assert.StartsWith("carTyre1: position (1.642, -0.565, 0)", Game.Shown(output, "carTyre1")[^1]);
		Assert.Contains("sprite \"CarTyre3\"", Game.Shown(output, "carTyre1")[^1]);
		Assert.Contains("sprite \"sticker2\" alpha 1", Game.Shown(output, "Logo")[0]);
		Assert.StartsWith("car: position (48.36, 0, 0) rotation (0, 0, 0) scale (1, 1, 1) sprite \"car3Color1\"", Game.Shown(output, "car")[^1]);
		Assert.Contains("btnBackImage1: position (45.13, 3.25, 0)", output);
		// rateUsBtn logs the store line, then homeBtn loads level 0.
		Assert.EndsWith("store: rate this game\nlevel 0\n", output);
	}

	[Fact]
	public void EffectsMoveTurnScaleBlinkAndCallBack()
	{
		// Each add works on a fresh blank object in level 0, with settings applied as fields.
		// targetObject names the live MainMenu object, and postActionName names its FunBtnUp
		// handler, so "store: more games" shows the callback arrived. The waits are 1 frame and
		// then 2. The 60 repeats sample the star every 3 frames, for 180 frames in all.
		string output = Game.Play(@"
			add arrow ArrowEffect
			add star BlinkEffect
			add button ButtonEffect
			add cloud CloudEffect finalx=5 finaly=1 time=2
			add lid DhakanEffect angle=90 speed=90 time=1 targetObject=MainMenu postActionName=FunBtnUp
			add down DownArrowEffect
			add left LeftArrowEffect
			add wheel LoopRotate
			add tool ScaleBtnEffect
			wait 0.034
			show star
			wait 0.066
			show arrow
			show button
			show down
			show left
			show wheel
			show tool
			wait 2
			show cloud
			show lid" + string.Concat(Enumerable.Repeat("\nwait 0.1\nshow star", 60)));

		Assert.DoesNotContain("scale (1, 1, 1)", Game.Shown(output, "arrow")[0]);
		// After one frame the star's alpha is 0, and some later sample must reach 1.
		Assert.Equal(0, Game.Alpha(Game.Shown(output, "star")[0]));
		Assert.Contains(Game.Shown(output, "star"), star => Game.Alpha(star) == 1);
		Assert.DoesNotContain("rotation (0, 0, 0)", Game.Shown(output, "button")[0]);
		Assert.StartsWith("down: position (0, -0.", Game.Shown(output, "down")[0]);
		Assert.StartsWith("left: position (0.", Game.Shown(output, "left")[0]);
		Assert.DoesNotContain("rotation (0, 0, 0)", Game.Shown(output, "wheel")[0]);
		Assert.DoesNotContain("scale (1, 1, 1)", Game.Shown(output, "tool")[0]);
		Assert.StartsWith("cloud: position (5, 1, 0)", Game.Shown(output, "cloud")[0]);
		Assert.StartsWith("lid: position (0, 0, 0) rotation (0, 0, 90)", Game.Shown(output, "lid")[0]);
		Assert.Contains("store: more games", output);
	}

	[Fact]
	public void ITweenSamplesMoveTurnAndLinkToThePage()
	{
		// 1.2 s is 36 frames. The gui command prints the recorded GUI lines, and the click matches
		// the button text in the next frame.
		string output = Game.Play("add box MoveSample\nadd cube RotateSample\nadd info SampleInfo\nwait 1.2\nshow box\nshow cube\ngui\nclick http://itween.pixelplacement.com");

		Assert.StartsWith("box: position (1.998, 0, 0)", Game.Shown(output, "box")[0]);
		Assert.DoesNotContain("rotation (0, 0, 0)", Game.Shown(output, "cube")[0]);
		Assert.Contains("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:\n[http://itween.pixelplacement.com]\n", output);
		Assert.EndsWith("open http://itween.pixelplacement.com\n", output);
	}

	[Fact]
	public void OneBackgroundSoundPlaysAcrossTheLevels()
	{
		string output = Game.Play("wait 0.1\ntap playBtn\nwait 1.5\nkey Escape\nwait 0.1\nshow BgSound");

		// Level 0 loads twice, at the start and after Escape in level 1, yet "sound BgSound" must
		// print only once.
		Assert.Single(output.Split('\n'), line => line == "sound BgSound");
		Assert.Contains("level 0", output.Substring(output.IndexOf("level 1", StringComparison.Ordinal)));
		Assert.Contains("sound playing scripts BgSoundController", Game.Shown(output, "BgSound")[0]);
	}

	[Fact]
	public void DraggedToolFollowsTheFingerWorksOverTheCarAndGoesBackWhenLetGo()
	{
		// The drag's 0.2 s is 6 frames, and the show runs after the release. The brush drag of 0.5
		// s (15 frames) must leave the mud only partly cleaned.
		string output = Game.Play("add toy Drag\ndrag toy 1 2 0.2\nshow toy\n" + Game.ToWash(1) + "tap brush1Btn\nwait 1.1\ndrag brush1 0 0 0.5\nshow mud\nshow brush1");

		Assert.StartsWith("toy: position (1, 2, 0)", Game.Shown(output, "toy")[0]);
		Assert.InRange(Game.Alpha(Game.Shown(output, "mud")[1]), 0.3f, 0.95f);
		// This is the same spot RuleTests checks for brush1 before any drag.
		Assert.StartsWith("brush1: position (3.932, -2.043, 0)", Game.Shown(output, "brush1")[0]);
	}
}
