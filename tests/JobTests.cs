/*
 * Each test starts from a new Game seeded with 1, plays it through typed commands and checks the
 * lines it prints and the scripts' state. The fixed seed makes the prisoners' visits repeat from
 * run to run. Most tests first wait for the player's turn and then move, press keys or wait. Some
 * compare day numbers before and after a wait to show when the day advances.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test for each job in shared/JOBS.md, played through the example's scene.</summary>
public class JobTests : Played
{
	[Fact]
	public void start()
	{
		// One frame: the day text is drawn before the full-screen fade, which is fully opaque at
		// the start.
		string seen = run("wait 0.02");
		Assert.Equal("", errorsPrinted);
		Assert.False(lightOn);
		Assert.Contains("bulb dark", seen);
		// The prefab is out of liveObjects, so this counts only the prisoners in the scene.
		Assert.Equal(100, GameObject.liveObjects.Count(o => o.GetComponent<PrisonerScript>()));
		Assert.Contains("screen: \"Day 0\" at (0 0 128 20), alpha 1.00\nscreen: fade at (0 0 640 480), alpha 1.00", seen);
	}

	[Fact]
	public void prisonersVisitUntilPrisonerZeroIsDrawn()
	{
		// 145 frames in, the day has not moved on yet.
		Assert.Contains("\"Day 0\"", run("wait 2.9"));
		string seen = untilPlayersTurn();
		Assert.True(day > 0);
		Assert.Contains("\"Day " + day + "\"", seen);
		Assert.Contains("sound: TheLightSwitch plays switch", seen);
		Assert.Contains("animation: Switch plays ToggleSwitch", seen);
		Assert.Equal(lightOn, find<Light>("TheLight").enabled);
		Assert.Contains("bulb " + (lightOn ? "illuminated" : "dark"), seen);
	}

	[Fact]
	public void playersTurnFadesInAndOpensTheDoor()
	{
		untilPlayersTurn();
		int turnDay = day;
		// The door stays closed for the first 3 s of the turn and opens within the next 0.5 s,
		// once the fade reaches alpha 0.
		Assert.DoesNotContain("door open", run("wait 3"));
		string seen = run("wait 0.5");
		Assert.Contains("fade at (0 0 640 480), alpha 0.00", seen);
		Assert.Contains("sound: TheCellDoor plays doorOpen", seen);
		Assert.Contains("animation: TheCellDoor plays DoorOpen at speed 0.5", seen);
		Assert.Contains("door open", seen);
		run("wait 5");
		// Waiting during the player's turn does not advance the day.
		Assert.Equal(turnDay, day);
	}

	[Fact]
	public void spaceFacingTheSwitchFlipsIt()
	{
		untilPlayersTurn();
		bool before = lightOn;
		// From the start at (0 1 -3.5) the switch at (-3 1 3) is out of reach.
		Assert.Contains("not close: A=", run("key Space"));
		Assert.Equal(before, lightOn);
		// At (-3 1 1.5) and facing +z, the switch is 1.5 ahead.
		string seen = run("move -3 1 1.5", "key Space");
		Assert.NotEqual(before, lightOn);
		Assert.Contains("sound: TheLightSwitch plays " + (before ? "switchDown" : "switchUp"), seen);
		Assert.Contains("animation: Switch plays ToggleSwitch", seen);
		Assert.Contains("bulb " + (before ? "dark" : "illuminated"), seen);
		Assert.Equal(!before, find<Light>("TheLight").enabled);
	}

	[Fact]
	public void theTurnEndsThroughTheCellOnly()
	{
		untilPlayersTurn();
		run("wait 4");
		// The player never passed through the allower's box, so the doorway refuses to end the
		// turn.
		Assert.Contains("Player tried to end turn, but is not allowed to yet...", run("move 0 1 0"));
		string seen = run("move 0 1 -2.5", "move 0 1 0");
		Assert.Contains("Player's turn ended", seen);
		Assert.Contains("sound: TheCellDoor plays doorClose", seen);
		// Closing plays the open clip backwards from its end: speed -0.5 from time 1, the clip
		// length set in Game.
		Assert.Contains("animation: TheCellDoor plays DoorOpen at speed -0.5 from time 1", seen);
		Assert.Contains("door closed", seen);
		int endDay = day;
		// 2.9 s after the end the screen is still fading to black and the day is unchanged; 0.2 s
		// more brings the next day.
		Assert.Contains("fade at (0 0 640 480), alpha 0.87", run("wait 2.9"));
		Assert.Equal(endDay, day);
		run("wait 0.2");
		Assert.True(day > endDay);

		// The allower was cleared with the turn's end, so E alone is refused until the cell again.
		untilPlayersTurn();
		Assert.Contains("not allowed to yet", run("key E"));
		Assert.Contains("Player's turn ended", run("move 0 1 -3.5", "move 0 1 -2.5", "key E"));
	}

	[Fact]
	public void tellingTheWardenGivesTheVerdictAndTheStatistics()
	{
		untilPlayersTurn();
		string seen = run("key T");
		Assert.Contains("screen: \"Warden: I've got some bad news, inmate. Your count is wrong. You are all going to be executed immediately. [GAME FINISHED]\" at (64 176 512 128)", seen);
		Assert.Contains("1 trials: ", seen);

		// Play on until the collector's count is complete.
		for (int turns = 0; !seen.Contains("Hint: All prisoners have visited, better tell the warden."); turns++) {
			Assert.True(turns < 1000, "the count never completes");
			run("move 0 1 -3.5", "move 0 1 -2.5", "key E");
			seen = untilPlayersTurn();
		}
		seen = run("key T");
		Assert.Contains("screen: \"Warden: Every prisoner has visited, so you can go free. [GAME FINISHED]\" at (64 176 512 128)", seen);
		// The groups are trials, min, max, average and years. Two tellings give 2 trials.
		Match statistics = Regex.Match(seen, @"(\d+) trials: (\d+) days min, (\d+) days max, (\d+) days average \((\d+) years\)");
		Assert.Equal("2", statistics.Groups[1].Value);
		Assert.InRange(int.Parse(statistics.Groups[4].Value), int.Parse(statistics.Groups[2].Value), int.Parse(statistics.Groups[3].Value));
	}

	[Fact]
	public void theEndGameButtonPressesOnceAndTellsTheWarden()
	{
		// The button at (3 1 3) is 1.5 ahead of this spot.
		string seen = run("move 3 1 1.5", "key Space");
		Assert.Contains("sound: TheEndGameButton plays activate", seen);
		Assert.Contains("animation: EndGameButton plays ActivateButton at speed 10", seen);
		Assert.Contains("Warden: I've got some bad news", seen);
		Assert.Contains("screen: \"Warden:", seen);
		seen = run("key Space");
		Assert.DoesNotContain("plays activate", seen);
		Assert.Empty(Regex.Matches(seen, "^Warden:", RegexOptions.Multiline));
	}

	[Fact]
	public void theMouseTurnsTheViewAndPitchStopsAt60Degrees()
	{
		Transform view = GameObject.FindGameObjectWithTag("Player").transform;
		// At yaw 90 the switch, which lies along +z, is 90 degrees off, so Space does nothing. The
		// asserted angles fit 15 degrees per mouse unit with pitch held to ±60: 10 up would give
		// -150, held at -60.
		run("move -3 1 1.5", "mouse 6 0", "key Space");
		Assert.Equal(90, view.localEulerAngles.y);
		Assert.False(lightOn);
		run("mouse -6 10", "key Space");
		Assert.Equal(0, view.localEulerAngles.y);
		Assert.Equal(-60, view.localEulerAngles.x);
		Assert.False(lightOn);
		run("mouse 0 -20");
		Assert.Equal(60, view.localEulerAngles.x);
		run("mouse 0 4", "key Space");
		Assert.Equal(0, view.localEulerAngles.x);
		Assert.True(lightOn);
	}

	[Fact]
	public void escapeQuits()
	{
		// Main stops right after Escape, so the wait is never run and just one status line is
		// printed.
		Console.SetIn(new StringReader("key Escape\nwait 1\n"));
		string seen = printedBy(() => Game.Main(new[] { "1" }));
		Assert.True(Application.quitRequested);
		Assert.Single(Regex.Matches(seen, "^door ", RegexOptions.Multiline));
	}

	[Fact]
	public void theCrosshairIsDrawnCentredInsteadOfTheCursor()
	{
		// The 32-pixel crosshair is centred on 640 x 480: (640 - 32) / 2 = 304 and (480 - 32) / 2
		// = 224.
		Assert.Contains("screen: crosshair at (304 224 32 32), alpha 1.00", run("wait 0.02"));
		Assert.False(Screen.showCursor);
	}
}
