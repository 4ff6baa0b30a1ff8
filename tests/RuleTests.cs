/*
 * Calls the scripts directly, or places the player and sets the view by hand, to pin down the
 * rules under the jobs: the prisoners' light protocol, the reach of the switch and the button, the
 * fade's limits and the door's guards. Each test starts from a fresh Game seeded with 1.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, in the example's scene.</summary>
public class RuleTests : Played
{
	[Fact]
	public void eachPrisonerSignalsOnceAfterBothLightStatesAndTheCollectorCountsEachSignalOnce()
	{
		// prisoners[0], first in creation order, acts as the collector.
		List<PrisonerScript> prisoners = GameObject.liveObjects.Select(o => o.GetComponent<PrisonerScript>()).Where(p => p).ToList();
		PrisonerScript collector = prisoners[0];
		// Having seen the light only off, no one signals.
		foreach (PrisonerScript p in prisoners.Skip(1)) {
			p.visit(0);
			p.visit(0);
		}
		Assert.False(lightOn);
		// The collector switches it on when it finds it off; now the others have seen both states.
		Assert.False(collector.visit(0));
		Assert.True(lightOn);
		prisoners.Skip(1).ToList().ForEach(p => p.visit(0));
		Assert.True(lightOn);

		// The collector's visit returns true only when it counts the 99th signal.
		for (int i = 1; i < 100; i++) {
			// Finding its own light on, the collector switches it off and counts nothing.
			Assert.False(collector.visit(0));
			Assert.False(lightOn);
			prisoners[i].visit(0);
			Assert.True(lightOn);
			Assert.True(prisoners[i].shouldBeCounted);
			Assert.Equal(i == 99, collector.visit(0));
			Assert.False(lightOn);
			prisoners[i].visit(0);
			Assert.False(lightOn);
			Assert.Equal(i == 99, collector.visit(0));
			Assert.True(lightOn);
		}
	}

	[Fact]
	public void theSwitchAndTheButtonReachOnlyWithin215AndAt55Degrees()
	{
		Transform view = GameObject.FindGameObjectWithTag("Player").transform;
		// The switch is at (-3 1 3): from z 0.8 it is 2.2 away, beyond reach; from z 0.9 it is
		// 2.1, within reach.
		run("move -3 1 0.8", "key Space");
		Assert.False(lightOn);
		run("move -3 1 0.9", "key Space");
		Assert.True(lightOn);
		run("move -3 1 1.5");
		// A yaw of 56 puts the switch 56 degrees off the view, too wide; 54 is within reach.
		view.localEulerAngles = new Vector3(0, 56, 0);
		run("key Space");
		Assert.True(lightOn);
		view.localEulerAngles = new Vector3(0, 54, 0);
		run("key Space");
		Assert.False(lightOn);

		view.localEulerAngles = new Vector3(0, 0, 0);
		// The button is mirrored at x 3, so it needs a negative yaw to be within 55 degrees.
		Assert.DoesNotContain("plays activate", run("move 3 1 0.8", "key Space"));
		view.localEulerAngles = new Vector3(0, -56, 0);
		Assert.DoesNotContain("plays activate", run("move 3 1 1.5", "key Space"));
		view.localEulerAngles = new Vector3(0, -54, 0);
		Assert.Contains("plays activate", run("key Space"));
	}

	[Fact]
	public void theFadeStopsAtBlackAndAtClear()
	{
		FadeInOutScript fade = find<FadeInOutScript>("TheFadeEffect");
		fade.fadeOut();
		Assert.Contains("fade at (0 0 640 480), alpha 1.00", run("wait 0.02"));
		Assert.True(fade.isFinishedFading());
		fade.fadeIn();
		// Fading in from black takes more than 3.2 s and at most 3.4 s.
		run("wait 3.2");
		Assert.False(fade.isFinishedFading());
		Assert.Contains("fade at (0 0 640 480), alpha 0.00", run("wait 0.2"));
		Assert.True(fade.isFinishedFading());
	}

	[Fact]
	public void theDoorOpensOnlyWhenClosedAndClosesOnlyWhenOpen()
	{
		CellDoorScript door = find<CellDoorScript>("TheCellDoor");
		string played = printedBy(() => {
			// A close while closed and a second open or close each do nothing, so exactly one
			// sound of each kind is played.
			door.closeDoor();
			door.openDoor();
			door.openDoor();
			door.closeDoor();
			door.closeDoor();
		});
		Assert.StartsWith("sound: TheCellDoor plays doorOpen", played);
		Assert.Single(Regex.Matches(played, "doorOpen"));
		Assert.Single(Regex.Matches(played, "doorClose"));
		Assert.True(door.doorClosed);
	}
}
