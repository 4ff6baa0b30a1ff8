// The engine's part, played in a console: builds the objects that the scripts look up by tag, runs
// Awake, Start, then frames of Update and OnGUI, and takes typed commands (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Game
{
	/// <summary>
	/// Length of one frame in seconds, also given to Time.deltaTime; "wait 1" runs Math.Round(1 /
	/// 0.02) = 50 frames.
	/// </summary>
	const float frameTime = 0.02f;

	readonly GameObject player;
	/// <summary>
	/// Each trigger object with its box's half-extents; move tests the player's position against
	/// these boxes.
	/// </summary>
	readonly List<(GameObject trigger, Vector3 halfSize)> triggers = new List<(GameObject, Vector3)>();

	public static void Main(string[] args)
	{
		// A given first argument makes runs repeatable, since setting Random.seed builds a new
		// generator; a non-numeric argument makes int.Parse throw.
		Game game = new Game(args.Length > 0 ? int.Parse(args[0]) : Environment.TickCount);
		string line;
		// Quit is checked before each read, so once a command makes a script call
		// Application.Quit, the lines after it are never run.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			game.command(line);
	}

	public Game(int seed)
	{
		// The engine's state is static and outlives a Game, so each new Game clears it first;
		// without this a second Game would find the first one's objects by tag.
		GameObject.liveObjects.Clear();
		GUI.drawn.Clear();
		Input.keysDown.Clear();
		Input.keysUp.Clear();
		Application.quitRequested = false;
		Screen.showCursor = true;
		Time.deltaTime = frameTime;
		UnityEngine.Random.seed = seed;

		// The prefab is an asset, not one of the scene's objects.
		GameObject prefab = place("Prisoner", 0, 0, 0);
		prefab.AddComponent<PrisonerScript>();
		// Taken out of the scene, the prefab is neither found by tag nor run by frames, but it
		// keeps its PrisonerScript for Instantiate to copy.
		GameObject.liveObjects.Remove(prefab);
		place("OneHundredPrisonersLogicController", 0, 0, 0).AddComponent<OneHundredPrisonersScript>().prisonerObject = prefab;

		GameObject lightSwitch = place("TheLightSwitch", -3, 1, 3);
		lightSwitch.AddComponent<AudioSource>();
		TheLightSwitchScript switchScript = lightSwitch.AddComponent<TheLightSwitchScript>();
		switchScript.switchUp = new AudioClip { name = "switchUp" };
		switchScript.switchDown = new AudioClip { name = "switchDown" };
		place("TheLightSwitchAngleTransform", -3, 1, 3);
		place("Switch", -3, 1, 3).AddComponent<Animation>().AddClip("ToggleSwitch", 1);
		place("TheLight", 0, 3, 3).AddComponent<Light>();
		GameObject bulb = place("TheEdisonLight", 0, 3, 3);
		bulb.AddComponent<Renderer>();
		EdisonLightScript edison = bulb.AddComponent<EdisonLightScript>();
		edison.illuminated = new Material { name = "illuminated" };
		edison.dark = new Material { name = "dark" };

		GameObject door = place("TheCellDoor", 0, 1, 0);
		door.AddComponent<AudioSource>();
		door.AddComponent<Animation>().AddClip("DoorOpen", 1);
		CellDoorScript doorScript = door.AddComponent<CellDoorScript>();
		doorScript.doorOpen = new AudioClip { name = "doorOpen" };
		doorScript.doorClose = new AudioClip { name = "doorClose" };

		place("TheFadeEffect", 0, 0, 0).AddComponent<FadeInOutScript>().fadeTexture = new Texture2D(1, 1) { name = "fade" };
		place("TheResultsScreen", 0, 0, 0).AddComponent<ResultsScreenScript>();

		player = place("Player", 0, 1, -3.5f);
		player.AddComponent<PlayerScript>();
		player.AddComponent<MouseLook>();
		player.AddComponent<Crosshair>().crosshairTexture = new Texture2D(32, 32) { name = "crosshair" };
		player.AddComponent<Collider>();

		GameObject button = place("TheEndGameButton", 3, 1, 3);
		button.AddComponent<AudioSource>();
		button.AddComponent<TheEndGameButtonScript>().activate = new AudioClip { name = "activate" };
		place("TheEndGameButtonAngleTransform", 3, 1, 3);
		place("EndGameButton", 3, 1, 3).AddComponent<Animation>().AddClip("ActivateButton", 1);

		GameObject allower = place("TurnEndAllower", 0, 1, -2.5f);
		allower.AddComponent<TurnEndAllowerScript>();
		// The box spans x -1.5..1.5 and z -3..-2, so the player, placed at z -3.5, starts outside
		// it, and "move 0 1 -2.5" enters it.
		triggers.Add((allower, new Vector3(1.5f, 1, 0.5f)));
		GameObject ender = place("TurnEnder", 0, 1, 0);
		ender.AddComponent<TurnEnderScript>();
		// This box spans z -0.25..0.25, around the doorway.
		triggers.Add((ender, new Vector3(1, 1, 0.25f)));

		Console.WriteLine("Layout (x y z; you face +z, the cell is at z < 0, its doorway at z = 0, the room beyond):");
		foreach (GameObject o in new[] { player, GameObject.FindGameObjectWithTag("TheLightSwitchAngleTransform"), GameObject.FindGameObjectWithTag("TheEndGameButtonAngleTransform") })
			Console.WriteLine("  " + o.name + " at " + show(o.transform.position));
		foreach (var t in triggers)
			Console.WriteLine("  " + t.trigger.name + " trigger, a box around " + show(t.trigger.transform.position) + " reaching " + show(t.halfSize) + " each way");

		// Snapshot of the scene: objects created during Awake or Start are not in it and get no
		// Start from this pass. Every Awake runs before any Start.
		List<GameObject> scene = GameObject.liveObjects.ToList();
		scene.ForEach(o => o.SendMessage("Awake"));
		scene.ForEach(o => o.SendMessage("Start"));
	}

	static GameObject place(string tag, float x, float y, float z)
	{
		// The tag and the name are the same string, and FindGameObjectWithTag returns the first
		// object with that tag, in creation order.
		GameObject o = new GameObject(tag) { tag = tag };
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static string show(Vector3 v)
	{
		// The output uses invariant culture and at most two decimals, and a zero value prints as
		// 0: (-3, 1, 1.5) shows as (-3 1 1.5).
		return FormattableString.Invariant($"({v.x:0.##;-0.##;0} {v.y:0.##;-0.##;0} {v.z:0.##;-0.##;0})");
	}

	void frame()
	{
		// Objects created during this frame are not in the snapshot and take part from the next
		// frame on.
		List<GameObject> scene = GameObject.liveObjects.ToList();
		scene.ForEach(o => o.SendMessage("Update"));
		// The engine calls OnGUI once for each GUI event of the frame; only Repaint's draws are seen.
		foreach (EventType type in new[] { EventType.Layout, EventType.Repaint }) {
			Event.current = new Event { type = type };
			// Cleared before each pass, so after the loop the list holds only the Repaint pass's
			// draws.
			GUI.drawn.Clear();
			foreach (GameObject o in scene) {
				// Reset for each object, so a tint set in one script's OnGUI does not carry over
				// to the next object's draws.
				GUI.color = Color.white;
				o.SendMessage("OnGUI");
			}
		}
		// Keys and mouse axes last for exactly one frame, so GetKeyDown is true only in the frame
		// that follows the command that set it.
		Input.keysDown.Clear();
		Input.keysUp.Clear();
		Input.mouseX = Input.mouseY = 0;
	}

	/// <summary>wait SECONDS, key NAME, mouse DX DY or move X Y Z; then shows what a person would see.</summary>
	public void command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A word that is not a number becomes NaN and makes valid false, so "wait x" falls through
		// to "not a command". The key branch does not check valid, because its word is a name.
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		bool valid = !numbers.Any(float.IsNaN);
		KeyCode key;
		if (words.Length == 2 && words[0] == "wait" && valid) {
			// Rounded to whole frames: "wait 2.9" runs 145 frames, "wait 0.01" rounds 0.5 to 0 and
			// runs none, and a negative wait runs none.
			for (int i = (int)Math.Round(numbers[0] / frameTime); i > 0; i--)
				frame();
		} else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out key) && Enum.IsDefined(key)) {
			// One frame with the key down, then one with it up, so a key command advances 0.04 s.
			Input.keysDown.Add(key);
			frame();
			Input.keysUp.Add(key);
			frame();
		} else if (words.Length == 3 && words[0] == "mouse" && valid) {
			Input.mouseX = numbers[0];
			Input.mouseY = numbers[1];
			frame();
		} else if (words.Length == 4 && words[0] == "move" && valid) {
			// A move runs no frame, so only OnTriggerEnter calls happen.
			move(new Vector3(numbers[0], numbers[1], numbers[2]));
		} else {
			Console.WriteLine("not a command: " + line + " (wait SECONDS, key Space|E|T|Escape, mouse DX DY, move X Y Z)");
			return;
		}

		// After a move, which runs no frame, these are still the draws of the last frame run
		// before it.
		foreach (GUI.Drawn d in GUI.drawn)
			Console.WriteLine("screen: " + (d.texture ? d.texture.name : "\"" + d.text + "\"") + FormattableString.Invariant($" at ({d.position.x} {d.position.y} {d.position.width} {d.position.height}), alpha {d.color.a:0.00}"));
		GameObject bulb = GameObject.FindGameObjectWithTag("TheEdisonLight");
		Console.WriteLine("door " + (GameObject.FindGameObjectWithTag("TheCellDoor").GetComponent<CellDoorScript>().doorClosed ? "closed" : "open")
			+ ", light " + (GameObject.FindGameObjectWithTag("TheLightSwitch").GetComponent<TheLightSwitchScript>().isLightOn() ? "on" : "off")
			+ ", bulb " + bulb.renderer.material.name + "; you stand at " + show(player.transform.position) + " turned " + show(player.transform.localEulerAngles) + " degrees");
	}

	/// <summary>The player stands there; entering a trigger's box sends it OnTriggerEnter, as the physics would.</summary>
	void move(Vector3 to)
	{
		Vector3 from = player.transform.position;
		player.transform.position = to;
		// Sent only on entry: a trigger's box must contain the destination but not the start.
		// Moving from (0 1 -3.5) to (0 1 -2.5) enters the allower's box, and moving on to (0 1 0)
		// enters the ender's.
		foreach (var t in triggers)
			if (!inside(from, t.trigger.transform.position, t.halfSize) && inside(to, t.trigger.transform.position, t.halfSize))
				t.trigger.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
	}

	static bool inside(Vector3 v, Vector3 centre, Vector3 halfSize)
	{
		Vector3 d = v - centre;
		// The bounds are inclusive, so a point on a face counts as inside.
		return Math.Abs(d.x) <= halfSize.x && Math.Abs(d.y) <= halfSize.y && Math.Abs(d.z) <= halfSize.z;
	}
}
