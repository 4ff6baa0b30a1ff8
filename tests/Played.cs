using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity, so the tests play one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scene, seeded, by its typed commands, and keeps what it printed.</summary>
public abstract class Played : IDisposable
{
	readonly StringWriter output = new StringWriter(), errors = new StringWriter();
	readonly TextWriter standardOutput = Console.Out, standardError = Console.Error;
	protected readonly Game game;

	protected Played()
	{
		Console.SetOut(output);
		Console.SetError(errors);
		game = new Game(1);
	}

	public void Dispose()
	{
		Console.SetOut(standardOutput);
		Console.SetError(standardError);
	}

	protected string errorsPrinted { get { return errors.ToString(); } }

	protected string printedBy(Action action)
	{
		int start = output.GetStringBuilder().Length;
		action();
		return output.GetStringBuilder().ToString(start, output.GetStringBuilder().Length - start);
	}

	protected string run(params string[] commands)
	{
		return printedBy(() => Array.ForEach(commands, game.command));
	}

	/// <summary>Waits until prisoner 0 is drawn; returns what was printed meanwhile.</summary>
	protected string untilPlayersTurn()
	{
		return printedBy(() => {
			for (int waits = 0; !run("wait 0.1").Contains("****Player's Turn****"); waits++)
				Assert.True(waits < 1000, "no player's turn");
		});
	}

	protected static T find<T>(string tag) where T : Component
	{
		return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	}

	protected static int day { get { return find<OneHundredPrisonersScript>("OneHundredPrisonersLogicController").getDayNumber(); } }

	protected static bool lightOn { get { return find<TheLightSwitchScript>("TheLightSwitch").isLightOn(); } }
}
