/*
 * Builds command scripts for the host and runs them. ToWash and the three constants are joined
 * into one text, and Play feeds that text to a new host process and returns everything it printed.
 * Shown and Alpha then pick the checked values out of that output.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

// Plays the game through examples/Play, as a player would, and reads what it prints.
static class Game
{
	// From the menu to the wash with car n, its car on the stand and brush1Btn enabled.
	public static string ToWash(int car)
	{
		// The car number is passed as selectFun's integer value. The three shows record the
		// story's car, mud and tyre before the wash, and they are index 0 in every test that uses
		// this.
		return "tap playBtn\nwait 1.5\ntap car" + car + " selectFun " + car + "\ntap selectBtn carSelectFun\nwait 2.1\n"
			+ "show car\nshow mud\nshow carTyre1\ntap nextBtn\nwait 9\n";
	}

	/// <summary>
	/// The indentation and blank lines are harmless because the host drops whitespace and empty
	/// lines.
	/// </summary>
	public const string FirstRow = @"
		tap brush1Btn
		wait 1.1
		drag brush1 0 0 2.5
		show mud
		wait 1.5
		tap brush2Btn
		wait 1.1
		drag brush2 0 0 5
		show dust
		wait 1.5
		tap soapBtn
		wait 1.1
		drag soap 0 0 7
		show bbl50
		show bbl51
		wait 1.5
		tap showerBtn
		wait 1.1
		tap shower showerPlayWater
		drag shower 0 0 7
		show waterOnCar
		show drop1
		wait 2
		tap towelBtn
		wait 1.1
		drag towel 0 0 6
		show drop1
		wait 6.5
		show nextBtn
		";

	public const string SecondRow = @"
		tap nextBtn
		wait 4
		tap weldingMacBtn
		wait 1.1
		touch weldingMac crack
		show sparkAnim
		wait 6.2
		show CrackDust
		tap brush3Btn
		wait 1.1
		drag brush3 0 0 6
		show CrackDust
		wait 2.5
		tap blowerBtn
		wait 1.1
		drag blower 0 0 0.1
		wait 1
		show blowerParticle
		wait 10.5
		tap airMacBtn
		wait 1.1
		drag airPipe 0 0 0.1
		show airPipe
		wait 10
		tap petrolFillBtn
		wait 1.1
		drag petrolFill 0 0 0.1
		show petrolLid
		wait 6.5
		show petrolLid
		tap nextBtn
		wait 0.1
		";

	// In the decoration: tyre 3, colour 1, sticker 2.
	public const string Dressing = @"
		tap tyreBtn MainCat 1
		tap imageBtn3 SubCata 3
		tap colourBtn MainCat 2
		tap imageBtn1 SubCata 1
		tap stickerBtn MainCat 3
		tap imageBtn2 SubCata 2
		";

	public static string Play(string commands)
	{
		// Uses the dotnet host named in DOTNET_HOST_PATH when it is set, otherwise "dotnet" from
		// the path.
		ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Play.dll"));
		using (Process play = Process.Start(start))
		{
			// Closing input makes the host's ReadLine return null, which ends its loop. Without
			// the close, ReadToEnd would wait forever.
			play.StandardInput.Write(commands + "\n");
			play.StandardInput.Close();
			// Output is read to the end before WaitForExit, so a full pipe cannot stall the child.
			string output = play.StandardOutput.ReadToEnd();
			play.WaitForExit();
			return output;
		}
	}

	// What each `show name` printed, in order.
	public static string[] Shown(string output, string name)
	{
		// The colon and space keep "car" from also matching "carTyre1: " lines.
		return output.Split('\n').Where(line => line.StartsWith(name + ": ")).ToArray();
	}

	public static float Alpha(string shown)
	{
		// Takes the number between " alpha " and the next space. A line without a sprite has no
		// alpha, and Split then throws.
		return float.Parse(shown.Split(" alpha ")[1].Split(' ')[0], CultureInfo.InvariantCulture);
	}
}
