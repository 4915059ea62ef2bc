/*
 * Checks the excavator and truck scripts end to end. Each test builds a level with Example.Scene
 * and drives it with the trigger, mouse and collision messages the host sends. It plays frames
 * with Engine.Play and asserts on objects, flags and PlayerPrefs. The helpers need a fixed order:
 * Level comes first, since it fills the fields the others read, and Dock comes before anything
 * that needs the docked state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that xunit runs the tests one at a time: the stand-in's scene is static.
public class JobTests {

	SwitchCarScript sc;
	GamePlayScript gp;
	TruckSandScript truck;
	SandPickScript sand;

	/// <summary>
	/// Plays 0.1 s, which is five frames, so every script has had its Start before the test acts.
	/// </summary>
	void Level(string level, string switchName = "SwitchCar") {
		sc = Example.Scene(level, switchName);
		gp = sc.GP.GetComponent<GamePlayScript>();
		truck = GameObject.Find("TruckBed").GetComponent<TruckSandScript>();
		sand = truck.Sand.GetComponent<SandPickScript>();
		Engine.Play(0.1f);
	}

	void Dock() {
		sc.gameObject.SendMessage("OnTriggerEnter", sc.Car1.GetComponent<Collider>());
		Engine.Play(0.1f);
	}

	/// <summary>
	/// A message to an inactive button is dropped, so a touch before docking does nothing unless
	/// the test activates the button; zero seconds plays no frame.
	/// </summary>
	void Touch(GameObject button, string touch, float seconds) {
		button.SendMessage(touch);
		Engine.Play(seconds);
	}

	/// <summary>
	/// 0.05 s is two frames of 0.02 s, since 2.5 rounds to even.
	/// </summary>
	void Load(GameObject bucket) {
		truck.gameObject.SendMessage("OnTriggerEnter", bucket.GetComponent<Collider>());
		Engine.Play(0.05f);
	}

	/// <summary>
	/// IEEERemainder wraps the difference into -180..180, so a reading of 350 matches -10: 350 -
	/// (-10) = 360, which leaves remainder 0. The tolerance is 0.1 degree.
	/// </summary>
	static void Angle(float expected, float actual) {
		Assert.Equal(0, Math.IEEERemainder(actual - expected, 360), 0.1);
	}

	/// <summary>
	/// Compares each axis as an exact float, with no tolerance.
	/// </summary>
	static void At(Vector3 expected, GameObject o) {
		Vector3 p = o.transform.position;
		Assert.Equal(new[] { expected.x, expected.y, expected.z }, new[] { p.x, p.y, p.z });
	}

	/// <summary>
	/// Console output is restored in finally, even when the action throws.
	/// </summary>
	static string Printed(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// Docking is expected to swap the driving controls for the arm buttons and turn Car1 to 0. It
	/// must also place Car1 exactly at the level's switch point and make it kinematic.
	/// </summary>
	[Fact]
	public void DockingStopsTheExcavatorAtTheSwitchPoint() {
		Level("Level1");
		Dock();
		Assert.True(gp.isDocked);
		Assert.True(sc.LeftBase.activeSelf && sc.RightBase.activeSelf && sc.Up2.activeSelf && sc.Down2.activeSelf);
		Assert.False(sc.Gas.activeSelf || sc.gear.activeSelf || sc.Brake.activeSelf || sc.Pointer.activeSelf);
		Assert.Null(sc.Car1.GetComponent<Rotation>().texture_steering);
		Assert.False(sc.Car1.GetComponent<CarController>().apply_gas || sc.Car1.GetComponent<CarController>().apply_brakes);
		Angle(0, sc.Car1.transform.eulerAngles.y);
		Assert.True(gp.isDockedInside && gp.InsideCamera.activeSelf);
		At(new Vector3(-33.14f, -41.4f, -75f), sc.Car1);
		Assert.True(sc.Car1.rigidbody.isKinematic);
		Assert.Equal(1, sc.CheckCounter);
	}

	/// <summary>
	/// One second held gives -10, so the base turns 10 degrees a second. Letting go stops both the
	/// turn and the sound, and two seconds of RightBase bring -10 back to +10.
	/// </summary>
	[Fact]
	public void HeldBaseButtonsTurnTheBase() {
		Level("Level1");
		Dock();
		Touch(sc.LeftBase, "OnMouseDown", 1);
		Angle(-10, sc.Base.transform.eulerAngles.y);
		Assert.True(sc.BaseSound.activeSelf);
		Touch(sc.LeftBase, "OnMouseUp", 1);
		Angle(-10, sc.Base.transform.eulerAngles.y);
		Assert.False(sc.BaseSound.activeSelf);
		Touch(sc.RightBase, "OnMouseDown", 2);
		Angle(10, sc.Base.transform.eulerAngles.y);
	}

	/// <summary>
	/// The button is activated by hand so that its press reaches the script while undocked, and the
	/// angle must still stay 0. After MoveBase, the half second the button is still held adds
	/// nothing to -10.
	/// </summary>
	[Fact]
	public void BaseTurnsOnlyWhileDockedAndUntilMoveBase() {
		Level("Level1");
		sc.LeftBase.SetActive(true);
		Touch(sc.LeftBase, "OnMouseDown", 1);
		Touch(sc.LeftBase, "OnMouseUp", 0);
		Angle(0, sc.Base.transform.eulerAngles.y);
		Dock();
		Touch(sc.LeftBase, "OnMouseDown", 1);
		sc.MoveBase();
		Engine.Play(0.5f);
		Angle(-10, sc.Base.transform.eulerAngles.y);
	}

	/// <summary>
	/// Two seconds up give the main beam, small beam and bucket -10.8, -21.6 and -32.4, in the
	/// ratio 1:2:3. A later base press must not bring UpBeam back.
	/// </summary>
	[Fact]
	public void BeamButtonsRaiseAndLowerTheBeam() {
		Level("Level1");
		Dock();
		Touch(sc.LeftBase, "OnMouseDown", 0.1f);
		Touch(sc.LeftBase, "OnMouseUp", 0.1f);
		Touch(sc.UpBeam, "OnMouseDown", 2);
		Angle(-10.8f, sc.MainBeam.transform.eulerAngles.x);
		Angle(-21.6f, sc.SmallBeam.transform.eulerAngles.x);
		Angle(-32.4f, sc.Bucket.transform.eulerAngles.x);
		Assert.False(sc.UpBeam.activeSelf);
		Assert.True(sc.DownBeam.activeSelf);
		Touch(sc.LeftBase, "OnMouseDown", 0.1f);
		Assert.False(sc.UpBeam.activeSelf);
		Touch(sc.DownBeam, "OnMouseDown", 2);
		Angle(0, sc.MainBeam.transform.eulerAngles.x);
		Angle(0, sc.SmallBeam.transform.eulerAngles.x);
		Angle(0, sc.Bucket.transform.eulerAngles.x);
		Assert.True(sc.UpBeam.activeSelf);
		Assert.False(sc.DownBeam.activeSelf);
	}

	/// <summary>
	/// Two drops in a row must leave the beam at 10.8, not 21.6.
	/// </summary>
	[Fact]
	public void DropIsNotDoneAgainWhileDropped() {
		Level("Level1");
		sc.DownBeamClickListener(sc.DownBeam);
		Engine.Play(2);
		sc.DownBeamClickListener(sc.DownBeam);
		Engine.Play(2);
		Angle(10.8f, sc.MainBeam.transform.eulerAngles.x);
	}

	/// <summary>
	/// No frame is played, so the 4.5 degrees must be set within the call itself.
	/// </summary>
	[Fact]
	public void SwingOpenTurnsTheMainBeamTowardNinetyDegrees() {
		Level("Level1");
		sc.SwingOpen();
		Angle(4.5f, sc.MainBeam.transform.eulerAngles.y);
	}

	/// <summary>
	/// Load plays 0.04 s. The dust is expected off at that point, on within half a second and off
	/// again two seconds later.
	/// </summary>
	[Fact]
	public void FirstLoadFillsTheTruck() {
		Level("Level1");
		Dock();
		Load(sc.Bucket);
		Assert.True(truck.TruckSand.activeSelf && truck.TruckSand.animation.IsPlaying("down3"));
		Assert.Equal(-1f, truck.TruckSand.animation["down3"].speed);
		Assert.Equal(1, sand.count);
		Assert.False(truck.BuckSand.activeSelf || truck.Dust.GetComponent<Renderer>().enabled);
		Engine.Play(0.5f);
		Assert.True(truck.Dust.GetComponent<Renderer>().enabled);
		Engine.Play(2);
		Assert.False(truck.Dust.GetComponent<Renderer>().enabled);
	}

	/// <summary>
	/// With the count at 2, this load is the last. It prints the Car2 start and plays down1
	/// backwards. Within three seconds the inside camera is off, Car2 is selected and the beam is
	/// back at 10.8.
	/// </summary>
	[Fact]
	public void LastLoadLowersTheBeamsAndStartsTheTruck() {
		Level("Level1");
		Dock();
		sand.count = 2;
		string printed = Printed(() => Load(sc.Bucket));
		Assert.Contains("Car2 started", printed);
		Assert.True(truck.TruckSand.activeSelf && truck.TruckSand.animation.IsPlaying("down1"));
		Assert.Equal(-1f, truck.TruckSand.animation["down1"].speed);
		Assert.Equal(3, sand.count);
		Assert.False(truck.BuckSand.activeSelf);
		Engine.Play(0.5f);
		Assert.True(truck.Dust.GetComponent<Renderer>().enabled);
		Engine.Play(0.5f);
		Assert.False(gp.InsideCamera.activeSelf);
		Engine.Play(2);
		Assert.Equal(sc.Car2, gp.selectedCar);
		Angle(10.8f, sc.MainBeam.transform.eulerAngles.x);
	}

	/// <summary>
	/// Car2 is first moved, turned and made kinematic so the test can see Boat2Start put back its
	/// start position, 180 degrees and non-kinematic state; Car1 stays selected for 0.9 s. The last
	/// frame lets MainCameraScript.Update place the camera: (20, -41.3, -60) + (0, 8, -15) = (20,
	/// -33.3, -75).
	/// </summary>
	[Fact]
	public void Boat2StartSwitchesToTheTruck() {
		Level("Level1");
		Dock();
		Vector3 start = sc.Car2.transform.position;
		sc.Car2.transform.position = new Vector3(1, 2, 3);
		sc.Car2.transform.eulerAngles = new Vector3(0, 10, 0);
		sc.Car2.rigidbody.isKinematic = sc.TrailerBoat2.rigidbody.isKinematic = true;
		sc.Boat2Start();
		Assert.False(sc.CameraButton.activeSelf);
		Engine.Play(0.9f);
		Assert.Equal(sc.Car1, gp.selectedCar);
		Engine.Play(0.2f);
		At(new Vector3(-13.14f, -41.4f, -75f), sc.Car1);
		MainCameraScript mc = sc.MC.GetComponent<MainCameraScript>();
		Assert.True(mc.SF);
		Assert.Equal(sc.Car2, mc.target);
		Assert.True(sc.Gas.activeSelf && sc.gear.activeSelf && sc.Brake.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.Equal("boat2", PlayerPrefs.GetString("selected_car"));
		Assert.Equal(sc.Car2, gp.selectedCar);
		Assert.True(sc.Car2.GetComponent<CarController>().enabled && sc.Car2.GetComponent<Rotation>().enabled);
		Assert.False(sc.Car1.GetComponent<CarController>().enabled || sc.Car1.GetComponent<Rotation>().enabled);
		Assert.Equal(1, gp.AnimationMode);
		Assert.False(gp.isDocked || gp.isDockedInside);
		Assert.False(sc.LeftBase.activeSelf || sc.RightBase.activeSelf || sc.UpBeam.activeSelf || sc.DownBeam.activeSelf || sc.Up2.activeSelf || sc.Down2.activeSelf);
		At(start, sc.Car2);
		Angle(180, sc.Car2.transform.eulerAngles.y);
		Assert.False(sc.Car2.rigidbody.isKinematic || sc.TrailerBoat2.rigidbody.isKinematic);
		Engine.Play(0.1f);
		At(start + mc.offset, sc.MC);
	}

	/// <summary>
	/// Level5 docks at 270 degrees. The base is turned and the beam raised first, so MoveBase has
	/// something to undo, and docking must end between 0.9 and 1.1 s after the call.
	/// </summary>
	[Fact]
	public void MoveBaseUndocksAndRestartsTheExcavator() {
		Level("Level5");
		Dock();
		Angle(270, sc.Car1.transform.eulerAngles.y);
		Touch(sc.LeftBase, "OnMouseDown", 1);
		Touch(sc.UpBeam, "OnMouseDown", 0);
		PlayerPrefs.SetInt("LocalEulerCheck", 1);
		sc.MoveBase();
		Assert.False(sc.UpBeam.activeSelf || sc.DownBeam.activeSelf || sc.Up2.activeSelf || sc.Down2.activeSelf);
		Assert.False(sc.isRotateLeft || sc.isLift);
		Engine.Play(0.9f);
		Assert.True(gp.isDocked);
		Engine.Play(0.2f);
		Assert.False(gp.isDocked || gp.isDockedInside);
		Assert.Equal("steering", sc.Car1.GetComponent<Rotation>().texture_steering.name);
		Assert.True(sc.Gas.activeSelf && sc.gear.activeSelf && sc.Brake.activeSelf);
		Assert.True(sc.Car1.GetComponent<CarController>().apply_gas && sc.Car1.GetComponent<CarController>().apply_brakes);
		Angle(0, sc.Base.transform.eulerAngles.y);
		Angle(0, sc.Car1.transform.eulerAngles.y);
		Assert.Equal(sc.Car1, sc.MC.GetComponent<MainCameraScript>().target);
		Assert.Equal(0, PlayerPrefs.GetInt("LocalEulerCheck"));
		Assert.False(sc.Car1.rigidbody.isKinematic);
	}

	/// <summary>
	/// Level has already played 0.1 s, so the bools are checked at 2.1 s and 4.1 s.
	/// </summary>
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

	/// <summary>
	/// Only the other object's tag follows the fixed prefix in the printed line.
	/// </summary>
	[Fact]
	public void CollisionIsLoggedWithTheOtherTag() {
		Level("Level1");
		string printed = Printed(() => GameObject.Find("ColliderTest").SendMessage("OnCollisionEnter", new Collision { collider = sc.Bucket.GetComponent<Collider>() }));
		Assert.Equal("Testing : Bucket", printed.Trim());
	}

	/// <summary>
	/// The button's print is checked word for word, and Car1's steering texture must be null
	/// afterwards.
	/// </summary>
	[Fact]
	public void TestButtonClearsTheSteeringTexture() {
		Level("Level1");
		string printed = Printed(() => GameObject.Find("Test").GetComponent<Test>().TTest());
		Assert.Equal("Jordan is a liar", printed.Trim());
		Assert.Null(sc.Car1.GetComponent<Rotation>().texture_steering);
	}

	/// <summary>
	/// Three levels are loaded afresh in one test. Level4 docks at another point with the base at
	/// 90, and Level7 hides Car1 after Boat2Start. Level1 with SwitchCar2 counts 2 and docks at
	/// 270.
	/// </summary>
	[Fact]
	public void LevelTablesPlaceTurnAndHideTheExcavator() {
		Level("Level4");
		Dock();
		At(new Vector3(10.98f, -41.3f, -124.44f), sc.Car1);
		Angle(90, sc.Base.transform.eulerAngles.y);
		Level("Level7");
		Dock();
		sc.Boat2Start();
		Engine.Play(1.1f);
		Assert.False(sc.Car1.activeSelf);
		At(new Vector3(-48.89f, -41.3f, -126.9f), sc.Car1);
		Level("Level1", "SwitchCar2");
		Dock();
		Assert.Equal(2, sc.CheckCounter);
		At(new Vector3(-138.4f, -41.2f, 13.4f), sc.Car1);
		Angle(270, sc.Car1.transform.eulerAngles.y);
	}

	/// <summary>
	/// A Bucket-tagged collider in the switch trigger only hides the pointer and counts once.
	/// Nothing docks, and Car1 stays where it was built.
	/// </summary>
	[Fact]
	public void OtherCollidersOnlyHideThePointer() {
		Level("Level1");
		sc.gameObject.SendMessage("OnTriggerEnter", sc.Bucket.GetComponent<Collider>());
		Assert.False(sc.Pointer.activeSelf);
		Assert.Equal(1, sc.CheckCounter);
		Assert.False(gp.isDocked || sc.LeftBase.activeSelf);
		Assert.True(sc.Gas.activeSelf);
		At(new Vector3(0, -41.3f, -40), sc.Car1);
	}

	/// <summary>
	/// Four loads must all be ignored: undocked, a collider without the Bucket tag, pick1 off, and
	/// pick3 off at count 2. The count stays 2 and the bed's sand stays hidden.
	/// </summary>
	[Fact]
	public void TruckIgnoresABucketUndockedUnpickedOrUntagged() {
		Level("Level1");
		Load(sc.Bucket);
		Dock();
		Load(sc.Car1);
		sand.pick1 = false;
		Load(sc.Bucket);
		sand.count = 2;
		sand.pick3 = false;
		Load(sc.Bucket);
		Assert.Equal(2, sand.count);
		Assert.False(truck.TruckSand.activeSelf);
		Assert.True(truck.BuckSand.activeSelf);
	}
}
