using UnityEngine;
using Xunit;

// One class, so that xunit runs the tests one at a time: the stand-in's scene is static.
public class JobTests {

	SwitchCarScript sc;
	GamePlayScript gp;
	TruckSandScript truck;
	SandPickScript sand;

	void Level(string level, string switchName = "SwitchCar") {
		sc = Example.Scene(level, switchName);
		gp = sc.GP.GetComponent<GamePlayScript>();
		truck = GameObject.Find("TruckBed").GetComponent<TruckSandScript>();
		sand = truck.Sand.GetComponent<SandPickScript>();
		Engine.Play(0.1f);
	}

	[Fact]
	public void RecordingAnimationStartsAndEnds() {
		Level("Level1");
		Animator animator = GameObject.Find("Recording").GetComponent<Animator>();
		Engine.Play(2);
		Assert.True(animator.GetBool("Start"));
		Assert.False(animator.GetBool("End"));
		Engine.Play(2);
		Assert.False(animator.GetBool("Start"));
		Assert.True(animator.GetBool("End"));
	}
}
