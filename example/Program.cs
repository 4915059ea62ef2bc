// The host's part, which Unity plays in the game: builds a level's scene on the stand-in engine, plays its
// frames and delivers the physics and touch events, through every job of ../shared/jobs.md in turn.
using System;
using UnityEngine;

public class Example {

	/// <summary>
	/// The switch script of the last scene built; Step reads every object through it, so Scene must
	/// run before Step.
	/// </summary>
	static SwitchCarScript sc;

	/// <summary>
	/// GameObject.Find skips inactive objects, so an object made inactive here cannot be found by
	/// name until it is activated.
	/// </summary>
	static GameObject Make(string name, bool active) {
		GameObject o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// SendMessage to an inactive object does nothing, so mouse messages reach a button only after
	/// something activates it.
	/// </summary>
	static GameObject Button(string name) {
		GameObject o = Make(name, false);
		o.AddComponent<DialogButton>();
		return o;
	}

	/// <summary>
	/// The steering texture comes back null when no steering.png lies in the Resources folder
	/// beside the program.
	/// </summary>
	static GameObject Car(string name, Vector3 position) {
		GameObject o = Make(name, true);
		o.transform.position = position;
		o.AddComponent<CarController>();
		o.AddComponent<Rotation>().texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
		o.AddComponent<Rigidbody>();
		return o;
	}

	// The level's scene, as its inspector joins it; switchName is "SwitchCar" or "SwitchCar2".
	public static SwitchCarScript Scene(string level, string switchName) {
		// Loading first empties the scene list and the pending Invokes and coroutines, so a second
		// level built in one run starts from nothing.
		Application.LoadLevel(level);
		GamePlayScript gp = Make("GamePlay", true).AddComponent<GamePlayScript>();
		gp.InsideCamera = Make("InsideCamera", false);
		sc = Make(switchName, true).AddComponent<SwitchCarScript>();
		sc.GP = gp.gameObject;
		// Car1 is both the switch's first car and the selected car. Its Excavator tag and Collider
		// are what docking passes to OnTriggerEnter.
		sc.Car1 = gp.selectedCar = Car("boat1", new Vector3(0, -41.3f, -40));
		sc.Car1.transform.eulerAngles = new Vector3(0, 45, 0);
		sc.Car1.tag = "Excavator";
		sc.Car1.AddComponent<Collider>();
		sc.Car2 = Car("boat2", new Vector3(20, -41.3f, -60));
		sc.Car2.transform.eulerAngles = new Vector3(0, 180, 0);
		// Car2's driving behaviours start disabled, so Engine gives them no Start or Update; the
		// tests expect Boat2Start to enable them.
		sc.Car2.GetComponent<CarController>().enabled = false;
		sc.Car2.GetComponent<Rotation>().enabled = false;
		sc.TrailerBoat2 = Make("TrailerBoat2", true);
		sc.TrailerBoat2.AddComponent<Rigidbody>();
		MainCameraScript mc = Make("MC", true).AddComponent<MainCameraScript>();
		mc.Car1 = sc.Car1;
		mc.Car2 = sc.Car2;
		sc.MC = mc.gameObject;
		sc.Base = Make("Base", true);
		sc.MainBeam = Make("MainBeam", true);
		sc.SmallBeam = Make("SmallBeam", true);
		sc.Bucket = Make("Bucket", true);
		// The Bucket tag and Collider let the bucket be passed to the truck bed's OnTriggerEnter
		// as a load.
		sc.Bucket.tag = "Bucket";
		sc.Bucket.AddComponent<Collider>();
		sc.LeftBase = Button("LeftBase");
		sc.RightBase = Button("RightBase");
		sc.UpBeam = Button("UpBeam");
		sc.DownBeam = Button("DownBeam");
		sc.Up2 = Make("Up2", false);
		sc.Down2 = Make("Down2", false);
		sc.Gas = Make("Gas", true);
		sc.gear = Make("gear", true);
		sc.Brake = Make("Brake", true);
		sc.Pointer = Make("Pointer", true);
		sc.BaseSound = Make("BaseSound", false);
		sc.BeamSound = Make("BeamSound", false);
		Make("CameraButton", true);

		// The truck bed shares the switch's beams and bucket; its TruckSand needs an Animation for
		// the load clips.
		TruckSandScript truck = Make("TruckBed", true).AddComponent<TruckSandScript>();
		truck.CarSwitch = sc.gameObject;
		truck.MainBeam = sc.MainBeam;
		truck.SmallBeam = sc.SmallBeam;
		truck.Bucket = sc.Bucket;
		truck.TruckSand = Make("TruckSand", true);
		truck.TruckSand.AddComponent<Animation>();
		truck.BuckSand = Make("BuckSand", true);
		truck.Sand = Make("Sand", true);
		SandPickScript sand = truck.Sand.AddComponent<SandPickScript>();
		// The tests expect a load to be ignored when either pick flag is false.
		sand.pick1 = sand.pick3 = true;
		truck.Dust = Make("Dust", true);
		truck.Dust.AddComponent<Renderer>();

		GameObject recording = Make("Recording", true);
		recording.AddComponent<Animator>();
		recording.AddComponent<TestRecording>();
		Make("ColliderTest", true).AddComponent<colliderTesting>();
		Make("Test", true).AddComponent<Test>();
		return sc;
	}

	/// <summary>
	/// Joins the names of the active objects: with only LeftBase and Gas active it gives "LeftBase
	/// Gas", and with none it gives the empty string.
	/// </summary>
	static string Shown(params GameObject[] objects) {
		string names = "";
		foreach (GameObject o in objects)
			if (o.activeSelf) names += o.name + " ";
		return names.Trim();
	}

	/// <summary>
	/// Plays first, then prints. The truck bed is found by name, so it must still be active.
	/// </summary>
	static void Step(string job, float seconds) {
		Engine.Play(seconds);
		GamePlayScript gp = sc.GP.GetComponent<GamePlayScript>();
		MainCameraScript mc = sc.MC.GetComponent<MainCameraScript>();
		TruckSandScript truck = GameObject.Find("TruckBed").GetComponent<TruckSandScript>();
		Console.WriteLine("{0} ({1} s): docked {2}, cab view {3}, counter {4}, excavator {5} at {6} angle {7:F1} kinematic {8}, base {9:F1}, beam x {10:F1} y {11:F1}, shown [{12}], steering {13}, gas {14}, sand {15}, truck sand {16}, dust {17}, selected {18}, mode {19}, camera on {20} following {21}",
			job, seconds, gp.isDocked, gp.isDockedInside, sc.CheckCounter, sc.Car1.activeSelf ? "shown" : "hidden", sc.Car1.transform.position, sc.Car1.transform.eulerAngles.y,
			sc.Car1.rigidbody.isKinematic, sc.Base.transform.eulerAngles.y, sc.MainBeam.transform.eulerAngles.x, sc.MainBeam.transform.eulerAngles.y,
			Shown(sc.LeftBase, sc.RightBase, sc.UpBeam, sc.DownBeam, sc.Up2, sc.Down2, sc.Gas, sc.Pointer, sc.BaseSound, sc.CameraButton),
			sc.Car1.GetComponent<Rotation>().texture_steering != null, sc.Car1.GetComponent<CarController>().apply_gas, truck.Sand.GetComponent<SandPickScript>().count,
			truck.TruckSand.activeSelf, truck.Dust.GetComponent<Renderer>().enabled, gp.selectedCar.name, PlayerPrefs.GetInt("mode"), mc.target == null ? "nothing" : mc.target.name, mc.SF);
	}

	public static void Main(string[] args) {
		string level = args.Length > 0 ? args[0] : "Level1";
		Scene(level, "SwitchCar");
		Step(level + " started", 0.1f);
		// Plays without printing, so the recording's bools are read about 4.1 s after the level
		// began.
		Engine.Play(4);
		Animator recording = GameObject.Find("Recording").GetComponent<Animator>();
		Console.WriteLine("8 recording (4 s): Start {0}, End {1}", recording.GetBool("Start"), recording.GetBool("End"));
		GameObject.Find("ColliderTest").SendMessage("OnCollisionEnter", new Collision { collider = sc.Car1.GetComponent<Collider>() });
		GameObject.Find("Test").GetComponent<Test>().TTest();
		Step("10 test button", 0.1f);

		sc.gameObject.SendMessage("OnTriggerEnter", sc.Car1.GetComponent<Collider>());
		Step("1 dock", 0.1f);
		// A held button is a mouse-down now and a mouse-up later; the seconds in between decide
		// how far the base turns.
		sc.LeftBase.SendMessage("OnMouseDown");
		Step("2 left base held", 3);
		sc.LeftBase.SendMessage("OnMouseUp");
		Step("2 left base let go", 1);
		sc.UpBeam.SendMessage("OnMouseDown");
		Step("3 beam up", 2);
		sc.DownBeam.SendMessage("OnMouseDown");
		Step("3 beam down", 2);
		sc.SwingOpen();
		Step("4 swing open", 0.1f);
		GameObject bed = GameObject.Find("TruckBed");
		bed.SendMessage("OnTriggerEnter", sc.Bucket.GetComponent<Collider>());
		Step("5 first load", 0.5f);
		Step("5 dust settled", 2);
		sc.MoveBase();
		Step("7 undock", 1.5f);
		sc.gameObject.SendMessage("OnTriggerEnter", sc.Car1.GetComponent<Collider>());
		Step("1 dock again", 0.1f);
		// A count of 2 makes the next load the last, which the tests expect to raise the count to
		// 3 and hand play to the truck.
		bed.GetComponent<TruckSandScript>().Sand.GetComponent<SandPickScript>().count = 2;
		bed.SendMessage("OnTriggerEnter", sc.Bucket.GetComponent<Collider>());
		Step("5 last load", 0.5f);
		Step("6 switch to the truck", 3);
	}
}
