using UnityEngine;
using Xunit;

public class LightSwitchTests
{
	[Fact]
	public void awakeLeavesTheLightOffAndTheBulbDark()
	{
		GameObject.liveObjects.Clear();
		GameObject lightSwitch = new GameObject("TheLightSwitch") { tag = "TheLightSwitch" };
		lightSwitch.AddComponent<AudioSource>();
		TheLightSwitchScript script = lightSwitch.AddComponent<TheLightSwitchScript>();
		script.switchDown = new AudioClip { name = "switchDown" };
		new GameObject("Switch") { tag = "Switch" }.AddComponent<Animation>().AddClip("ToggleSwitch", 1);
		new GameObject("TheLight") { tag = "TheLight" }.AddComponent<Light>();
		GameObject bulb = new GameObject("TheEdisonLight") { tag = "TheEdisonLight" };
		bulb.AddComponent<Renderer>();
		bulb.AddComponent<EdisonLightScript>().dark = new Material { name = "dark" };

		lightSwitch.SendMessage("Awake");

		Assert.False(script.isLightOn());
		Assert.Equal("dark", bulb.renderer.material.name);
	}
}
