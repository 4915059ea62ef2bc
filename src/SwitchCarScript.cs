/*
 * Runs the docked excavator arm and the hand-off between the two vehicles. Start records Car2's
 * pose, fills per-level dock positions and wires the four arm buttons. The touch-down handlers
 * only set flags. Update turns those flags into base rotation while GamePlayScript reports
 * isDocked, or into one-shot iTween arm moves that swap which buttons are visible. OnTriggerEnter
 * acts differently for an object named SwitchCar or SwitchCar2; on an Excavator-tagged collider it
 * freezes the driving controls, snaps selectedCar to that level's position and makes it kinematic.
 * Boat2Start hands control to Car2 after a second, while MoveBase releases the arm and RestartCar1
 * returns driving to Car1.
 */
using UnityEngine;
using System.Collections;
public class SwitchCarScript : MonoBehaviour {

	/// <summary>
	/// Held-state flags set by the base buttons' touch-down and cleared on touch-up; Update rotates
	/// Base each frame while one is true.
	/// </summary>
	public bool isRotateLeft=false,isRotateRight=false;
	/// <summary>
	/// While true, Update clears both rotate flags every frame; MoveBase sets it for the one-second
	/// wait before RestartCar1.
	/// </summary>
	public bool BaseReset=false;
	public GameObject Pointer;
	public GameObject BaseSound;
	public GameObject BeamSound;
	/// <summary>
	/// Set to 1 or 2 by OnTriggerEnter depending on this object's name; on the object named
	/// SwitchCar, a value of 2 makes Update drop any base rotation.
	/// </summary>
	public int CheckCounter=0;
	/// <summary>
	/// One-shot requests from the beam buttons; Update performs the arm move on the next frame and
	/// clears the flag.
	/// </summary>
	public bool isLift = false;
	public bool isDrop = false;
	public GameObject CameraButton;
	public float yValue;
	
	/// <summary>
	/// Update keeps these exclusive, with Picked winning if both are true in one frame, because
	/// Dropped is cleared before it is checked.
	/// </summary>
	public bool Picked = false;
	public bool Dropped = false;
	
	public GameObject Sand;

	public GameObject TruckSand;

	public GameObject Base;
	public GameObject MainBeam;
	public GameObject SmallBeam;
	public GameObject Bucket;

	public GameObject LeftBase;
	public GameObject RightBase;
	public GameObject UpBeam;
	public GameObject DownBeam;
	public GameObject Up2;
	public GameObject Down2;
	
	public GameObject TrailerBoat2;
	public GameObject Gas;
	public GameObject gear;
	public GameObject Brake;
	public GameObject MainCam;
	public GameObject Car1;
	public GameObject Car2;
	public GameObject GP;
	public GameObject MC;

	public GameObject GamePlay2;

	/// <summary>
	/// Car2's world position, captured in Start and restored when control passes to Car2.
	/// </summary>
	public Vector3 OriginalPositionTrailer;
	/// <summary>
	/// Per-level dock positions for the selected car: the fields without an underscore suffix are
	/// used when this object is SwitchCar, and the _1 and _2 fields when it is SwitchCar2; Start
	/// overwrites any Inspector values.
	/// </summary>
	public Vector3 OriginalPositionExcavator;
	public Vector3 OriginalPositionExcavator2;
	public Vector3 OriginalPositionExcavator3;
	public Vector3 OriginalPositionExcavator4;
	public Vector3 OriginalPositionExcavator5;
	public Vector3 OriginalPositionExcavator6;
	public Vector3 OriginalPositionExcavator7;
	public Vector3 OriginalPositionExcavator8;
	public Vector3 OriginalPositionExcavator9;
	public Vector3 OriginalPositionExcavator10;
	public Vector3 OriginalPositionExcavator_1;
	public Vector3 OriginalPositionExcavator2_2;
	public Vector3 OriginalPositionExcavator3_2;
	public Vector3 OriginalPositionExcavator4_2;
	public Vector3 OriginalPositionExcavator5_2;
	public Vector3 OriginalPositionExcavator6_2;
	public Vector3 OriginalPositionExcavator7_2;
	public Vector3 OriginalPositionExcavator8_2;
	public Vector3 OriginalPositionExcavator9_2;
	public Vector3 OriginalPositionExcavator10_2;
	/// <summary>
	/// Car2's starting rotation, restored together with OriginalPositionTrailer.
	/// </summary>
	Vector3 OriginalAngleTrailer;
	
	/// <summary>
	/// Cleared on each trigger entry (SC1 by SwitchCar, SC2 by SwitchCar2); the next base press
	/// then hides Up2, shows UpBeam once and sets the flag again.
	/// </summary>
	public bool SC1 = false;
	public bool SC2 = false;
	void Start () {
		// Looked up by name, replacing any Inspector value; Boat2Start hides it.
		CameraButton = GameObject.Find("CameraButton");
		OriginalPositionTrailer = Car2.transform.position;
		OriginalAngleTrailer = Car2.transform.eulerAngles;

		// These assignments replace whatever the Inspector held, so dock positions must be changed
		// here rather than in the scene.
		OriginalPositionExcavator=new Vector3(-33.14f,-41.4f,-75f);
		OriginalPositionExcavator_1=new Vector3(-138.4f,-41.2f,13.4f);
		OriginalPositionExcavator2=new Vector3(-33.14f,-41.4f,-75f);
		OriginalPositionExcavator2_2=new Vector3(-73.33f,-41.2f,141.19f);
		OriginalPositionExcavator3=new Vector3(49.87f,-41.4f,10.8f);
		OriginalPositionExcavator3_2=new Vector3(-73.31f,-41.3f,141.33f);
		OriginalPositionExcavator4=new Vector3(10.98f,-41.3f,-124.44f);
		OriginalPositionExcavator4_2=new Vector3(-76.76f,-41.3f,26.18f);
		OriginalPositionExcavator5=new Vector3(10.98f,-41.3f,-124.44f);
		OriginalPositionExcavator5_2=new Vector3(-48.89f,-41.3f,-126.9f);
		OriginalPositionExcavator6=new Vector3(10.98f,-41.3f,-124.44f);
		OriginalPositionExcavator6_2=new Vector3(-48.89f,-41.3f,-126.9f);
		OriginalPositionExcavator7=new Vector3(10.98f,-41.3f,-124.44f);
		OriginalPositionExcavator7_2=new Vector3(-48.89f,-41.3f,-126.9f);
		OriginalPositionExcavator8=new Vector3(10.98f,-41.3f,-124.44f);
		OriginalPositionExcavator8_2=new Vector3(-48.89f,-41.3f,-126.9f);
		OriginalPositionExcavator9=new Vector3(92.42f,-41.3f,-121.37f);
		OriginalPositionExcavator9_2=new Vector3(53.67f,-41.3f,-18.54f);
		OriginalPositionExcavator10=new Vector3(92.42f,-41.3f,-121.37f);
		OriginalPositionExcavator10_2=new Vector3(53.67f,-41.3f,-18.54f);

		// Only touch-down and touch-up events are wired; the listeners set flags that Update
		// reads.
		LeftBase.GetComponent<DialogButton>().TouchDown_Click_Event += LeftBaseClickListener;
		LeftBase.GetComponent<DialogButton>().TouchUp_Click_Event += LeftBaseUpClickListener;
		RightBase.GetComponent<DialogButton>().TouchDown_Click_Event += RightBaseClickListener;
		RightBase.GetComponent<DialogButton>().TouchUp_Click_Event += RightBaseUpClickListener;
		UpBeam.GetComponent<DialogButton>().TouchDown_Click_Event += UpBeamClickListener;
		UpBeam.GetComponent<DialogButton>().TouchUp_Click_Event += UpBeamUpClickListener;
		DownBeam.GetComponent<DialogButton>().TouchDown_Click_Event += DownBeamClickListener;
		DownBeam.GetComponent<DialogButton>().TouchUp_Click_Event += DownBeamUpClickListener;
	}

	/// <summary>
	/// Restarts the beam sound and requests one lift step, which runs in the next Update.
	/// </summary>
	public void UpBeamClickListener(GameObject Sender)
	{
		// Deactivating before activating makes the object run its activation again even if it was
		// already active, so BeamSound's activation behaviour repeats on every press.
		BeamSound.SetActive (false);
		BeamSound.SetActive (true);
		isLift = true;
		
	}
	/// <summary>
	/// Nothing happens on release, so a lift is one fixed step per press rather than a hold.
	/// </summary>
	public void UpBeamUpClickListener(GameObject Sender)
	{
	}
	/// <summary>
	/// Requests one drop step; Update ignores the request while Dropped is already true.
	/// </summary>
	public void DownBeamClickListener(GameObject Sender)
	{
		
		BeamSound.SetActive (false);
		BeamSound.SetActive (true);
		isDrop = true;
		
	}
	public void DownBeamUpClickListener(GameObject Sender)
	{
	}

	/// <summary>
	/// Starts leftward rotation and its sound for as long as the button is held; the first press
	/// after a trigger entry also swaps Up2 for UpBeam.
	/// </summary>
	public void LeftBaseClickListener(GameObject Sender)
	{
	
		BaseSound.SetActive (true);
		isRotateLeft = true;

		// OnTriggerEnter cleared SC1 or SC2, so this swap happens on the first press after
		// docking; both blocks perform the same swap.
		if (SC1 == false) 
		{
			Up2.SetActive (false);
			UpBeam.SetActive (true);
			SC1 = true;
		}      
		if (SC2 == false) {
			Up2.SetActive (false);
			UpBeam.SetActive (true);
			SC2 = true;
		}
			
	}
	
	public void LeftBaseUpClickListener(GameObject Sender)
	{
		// Releasing stops both the rotation and the sound.
		BaseSound.SetActive (false);
		isRotateLeft = false;
	}
	
	/// <summary>
	/// Mirrors LeftBaseClickListener for rightward rotation.
	/// </summary>
	public void RightBaseClickListener(GameObject Sender)
	{
		BaseSound.SetActive (true);
		isRotateRight = true;
		
		if (SC1 == false) 
		{
			Up2.SetActive (false);
			UpBeam.SetActive (true);
			SC1 = true;
		}      
		if (SC2 == false) {
			Up2.SetActive (false);
			UpBeam.SetActive (true);
			SC2 = true;
		}
		
	}
	
	public void RightBaseUpClickListener(GameObject Sender)
	{
		BaseSound.SetActive (false);
		isRotateRight = false;
	}

	/// <summary>
	/// Sets MainBeam to 5% of the way from this object's rotation (not MainBeam's) toward a
	/// 90-degree turn about the up axis, so repeated calls give the same result unless this object
	/// turns.
	/// </summary>
	public void SwingOpen()
	{
		Quaternion TargetAngle = Quaternion.AngleAxis(90f, Vector3.up);
		MainBeam.transform.rotation = Quaternion.Slerp(transform.rotation, TargetAngle, 0.05f);
	}
	void Update () {
		// BaseReset overrides any held base button for as long as it is set.
		if (BaseReset == true) {
			isRotateLeft=false;
			isRotateRight=false;
		}
		if (BaseReset == false && CheckCounter == 2 && gameObject.name == "SwitchCar") {
			isRotateLeft = false;
			isRotateRight = false;
		}

		// Order matters: if both flags are true, Dropped is cleared first and Picked survives.
		if (Picked == true) 
		{
			Dropped = false;
		}
		if (Dropped == true) 
		{
			Picked = false;
		}
		//rotating base left
		if (isRotateLeft==true && GP.GetComponent<GamePlayScript>().isDocked==true) 
		{
			// Yaw at 10 degrees per second scaled by frame time; at 60 frames per second that is
			// about 0.17 degrees per frame, and nothing happens unless isDocked is true.
			Base.transform.Rotate(0,-Time.deltaTime*10,0);
			
		
		}
		//rotating base right
		if (isRotateRight == true && GP.GetComponent<GamePlayScript>().isDocked==true) 
		{
			
			// Same rate in the opposite direction, so holding both buttons cancels out.
			Base.transform.Rotate(0,Time.deltaTime*10,0);
			
			
		}
		// lifting the beam
		if(isLift == true)
		{
			// iTween RotateBy takes fractions of a full turn, so the beam, small beam and bucket
			// lift by 10.8, 21.6 and 32.4 degrees about x; the drop below applies exactly the
			// opposite amounts.
			iTween.RotateBy(MainBeam,iTween.Hash("x",-0.03f , "easetype", "linear", "looptype", "none", "delay", 0, "speed", 30.0f));
			iTween.RotateBy(SmallBeam,iTween.Hash("x",-0.06f , "easetype", "linear", "looptype", "none", "delay", 0, "speed", 20.0f));
			iTween.RotateBy(Bucket,iTween.Hash("x",-0.09f , "easetype", "linear", "looptype", "none", "delay", 0, "speed", 20.0f));
			// Clearing the flag makes each press a single step; Picked does not block a lift, so
			// each further press raises the arm again.
			isLift = false;
			Picked = true;
			// Swaps the visible buttons so that the next action offered is a drop.
			UpBeam.SetActive(false);
			DownBeam.SetActive(true);
			Up2.SetActive(true);
			Down2.SetActive(false);
		}

			// A drop runs only while Dropped is false. A request made while already dropped stays
			// in isDrop, and because a lift sets Picked and Update then clears Dropped, that
			// pending drop fires one frame after the next lift.
			if (isDrop == true && Dropped == false) {
			iTween.RotateBy (MainBeam, iTween.Hash ("x", 0.03f, "easetype", "linear", "looptype", "none", "delay", 0, "speed", 30.0f));
			iTween.RotateBy (SmallBeam, iTween.Hash ("x", 0.06f, "easetype", "linear", "looptype", "none", "delay", 0, "speed", 20.0f));
			iTween.RotateBy (Bucket, iTween.Hash ("x", 0.09f, "easetype", "linear", "looptype", "none", "delay", 0, "speed", 20.0f));
			isDrop = false;
			Dropped = true;
			DownBeam.SetActive (false);
			UpBeam.SetActive (true);
			Up2.SetActive (false);
			Down2.SetActive (true);
		}
	}
	/// <summary>
	/// Runs for any trigger collider: the counter, Pointer and SC flag change even when the other
	/// object is not tagged Excavator.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		// One script serves two dock points, told apart only by GameObject name.
		if (gameObject.name == "SwitchCar")
		{
			CheckCounter = 1;
			Pointer.SetActive(false);
			SC1 = false;
			if (other.collider.tag=="Excavator")
			{
				// Setting isDocked lets Update rotate the base and exposes the arm buttons.
				GP.GetComponent<GamePlayScript>().isDocked = true;
				
				LeftBase.SetActive(true);
				RightBase.SetActive(true);
				Up2.SetActive(true);
				Down2.SetActive(true);
				//Car1 Stop
				
				GameObject.Find("boat1").GetComponent<Rotation>().texture_steering=null;
				// Driving controls are hidden and Car1's gas and brake flags cleared while docked;
				// RestartCar1 restores them.
				Gas.SetActive(false);
				gear.SetActive(false);
				Brake.SetActive(false);
				Car1.GetComponent<CarController>().apply_gas=false;
				Car1.GetComponent<CarController>().apply_brakes=false;
				// Separate checks per level set Car1's facing; Level4 turns Base instead, and
				// levels 6 to 10 leave the angles untouched.
				if(Application.loadedLevelName == "Level1")
				{
					Car1.transform.eulerAngles=new Vector3(0,360,0);
				}
				if(Application.loadedLevelName == "Level2")
				{
					Car1.transform.eulerAngles=new Vector3(0,0,0);
				}
				if(Application.loadedLevelName == "Level3")
				{
					Car1.transform.eulerAngles=new Vector3(0,0,0);
				}
				if(Application.loadedLevelName == "Level4")
				{
					Base.transform.eulerAngles=new Vector3(0,90,0);
					Debug.Log("!@!@!@!@!@");
				}
				if(Application.loadedLevelName == "Level5")
				{
					Car1.transform.eulerAngles=new Vector3(0,270,0);
				}
				// MyCameraButtonClicked runs twice back to back before the inside view is switched
				// on; RestartCar1 repeats the same double call.
				GP.GetComponent<GamePlayScript>().MyCameraButtonClicked() ;
				GP.GetComponent<GamePlayScript>().MyCameraButtonClicked() ;
				GP.GetComponent<GamePlayScript>().InsideViewSwitchOn() ;
				
				// Snaps selectedCar to this dock's level position in its parent's space; any level
				// outside Level1 to Level10 keeps the car where it is.
				if(Application.loadedLevelName == "Level1")
				{
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator;
				}
				else if(Application.loadedLevelName == "Level2"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator2;
				}
				else if(Application.loadedLevelName == "Level3"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator3;
				}
				else if(Application.loadedLevelName == "Level4"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator4;
				}
				else if(Application.loadedLevelName == "Level5"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator5;
				}
				else if(Application.loadedLevelName == "Level6"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator6;
				}
				else if(Application.loadedLevelName == "Level7"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator7;
				}
				else if(Application.loadedLevelName == "Level8"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator8;
				}
				else if(Application.loadedLevelName == "Level9"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator9;
				}
				else if(Application.loadedLevelName == "Level10"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator10;
				}
				
				// Kinematic, so forces and collisions no longer move the docked car until
				// RestartCar1 or SwitchDelayAnimation clears the flag.
				GP.GetComponent<GamePlayScript>().selectedCar.rigidbody.isKinematic=true;
			}
		}
		else if (gameObject.name == "SwitchCar2")
		{
			// Same docking as above with the second set of positions; here only Level1 to Level3
			// set Car1's facing.
			CheckCounter = 2;
			SC2 = false;
			Pointer.SetActive(false);
			if (other.collider.tag=="Excavator")
			{
				GP.GetComponent<GamePlayScript>().isDocked = true;
				
				LeftBase.SetActive(true);
				RightBase.SetActive(true);
				Up2.SetActive(true);
				Down2.SetActive(true);
				//Car1 Stop
				
				GameObject.Find("boat1").GetComponent<Rotation>().texture_steering=null;
				Gas.SetActive(false);
				gear.SetActive(false);
				Brake.SetActive(false);
				Car1.GetComponent<CarController>().apply_gas=false;
				Car1.GetComponent<CarController>().apply_brakes=false;
				if(Application.loadedLevelName == "Level1")
				{
					Car1.transform.eulerAngles=new Vector3(0,270,0);
				}
				if(Application.loadedLevelName == "Level2")
				{
					Car1.transform.eulerAngles=new Vector3(0,90,0);
				}
				if(Application.loadedLevelName == "Level3")
				{
					Car1.transform.eulerAngles=new Vector3(0,90,0);
				}
				GP.GetComponent<GamePlayScript>().MyCameraButtonClicked() ;
				GP.GetComponent<GamePlayScript>().MyCameraButtonClicked() ;
				GP.GetComponent<GamePlayScript>().InsideViewSwitchOn() ;
			
				if(Application.loadedLevelName == "Level1")
				{
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator_1;
				}
				else if(Application.loadedLevelName == "Level2"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator2_2;
				}
				else if(Application.loadedLevelName == "Level3"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator3_2;
				}
				else if(Application.loadedLevelName == "Level4"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator4_2;
				}
				else if(Application.loadedLevelName == "Level5"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator5_2;
				}
				else if(Application.loadedLevelName == "Level6"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator6_2;
				}
				else if(Application.loadedLevelName == "Level7"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator7_2;
				}
				else if(Application.loadedLevelName == "Level8"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator8_2;
				}
				else if(Application.loadedLevelName == "Level9"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator9_2;
				}
				else if(Application.loadedLevelName == "Level10"){
					GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator10_2;
				}
				
				GP.GetComponent<GamePlayScript>().selectedCar.rigidbody.isKinematic=true;
			}
		}
	}
	/// <summary>
	/// Hands control to Car2 one second later through SwitchDelayAnimation.
	/// </summary>
	public void Boat2Start()
	{
		CameraButton.SetActive(false);
		if (Application.loadedLevelName=="Level5")
		{
			// A coroutine cannot start on an inactive object, so on Level5 the object is activated
			// first; on other levels it must already be active.
			gameObject.SetActive(true);
		}
		StartCoroutine(SwitchDelayAnimation());
	}

	IEnumerator SwitchDelayAnimation()
	{
		// WaitForSeconds counts scaled time, so a zero time scale holds the switch back.
		yield return new WaitForSeconds(1);
		// Level1 to Level5 replace their dock position field before using it, so a later docking
		// that reads the same field also gets the new value.
		if(Application.loadedLevelName == "Level1")
		{
			OriginalPositionExcavator=new Vector3(-13.14f,-41.4f,-75f);
		}
		else if(Application.loadedLevelName == "Level2"){
			OriginalPositionExcavator2=new Vector3(-13.3f,-41.3f,-5.54f);
		}
		else if(Application.loadedLevelName == "Level3"){
			OriginalPositionExcavator3=new Vector3(-13.3f,-41.3f,-5.54f);
		}
		else if(Application.loadedLevelName == "Level4"){
			OriginalPositionExcavator4=new Vector3(15.28f,-41.3f,-36.18f);
		}
		else if(Application.loadedLevelName == "Level5"){
			OriginalPositionExcavator5=new Vector3(117.6f,-41f,59.96f);
		}
		// The move targets the car selected at this point, so it must come before selectedCar is
		// reassigned to Car2 further down.
		if(Application.loadedLevelName == "Level1")
		{
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator;
		}
		else if(Application.loadedLevelName == "Level2"){
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator2;
		}
		else if(Application.loadedLevelName == "Level3"){
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator3;
		}
		else if(Application.loadedLevelName == "Level4"){
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator4;
		}
		else if(Application.loadedLevelName == "Level5"){
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator5;
		}
		else if(Application.loadedLevelName == "Level6"){
			// From Level6 on, Car1 is hidden and the selected car goes to the _2 position instead.
			Car1.SetActive (false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator6_2;
		}
		else if(Application.loadedLevelName == "Level7"){
			Car1.SetActive (false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator7_2;
		}
		else if(Application.loadedLevelName == "Level8"){
			Car1.SetActive (false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator8_2;
		}
		else if(Application.loadedLevelName == "Level9"){
			Car1.SetActive (false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator9_2;
		}
		else if(Application.loadedLevelName == "Level10"){
			Car1.SetActive (false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator10_2;
		}
		
		Up2.SetActive (false);
		Down2.SetActive (false);
		
		
		
		
		MC.SendMessage("EnableSF");
		Gas.SetActive(true);
		gear.SetActive(true);
		Brake.SetActive(true);
		// Records mode 1 and, below, selected_car boat2 in PlayerPrefs, alongside AnimationMode 1
		// on the GamePlay object.
		PlayerPrefs.SetInt ("mode", 1);
		// From here on selectedCar is Car2, so the kinematic reset at the end applies to Car2.
		GP.GetComponent<GamePlayScript>().selectedCar=Car2;
		GameObject.Find("boat2").GetComponent<CarController>().enabled=true;
		GameObject.Find("boat2").GetComponent<Rotation>().enabled=true;
		GameObject.Find("GamePlay").GetComponent<GamePlayScript>().AnimationMode=1;
		PlayerPrefs.SetString("selected_car","boat2");
		GP.GetComponent<GamePlayScript>().ResetAll() ;
		MC.SendMessage("CameraSwitch");
		// Car1's controllers are disabled so that only the boat2 ones stay enabled.
		Car1.GetComponent<CarController>().enabled=false;
		Car1.GetComponent<Rotation>().enabled=false;
		print("car switched");
		LeftBase.SetActive(false);
		RightBase.SetActive(false);
		UpBeam.SetActive(false);
		DownBeam.SetActive(false);
		Up2.SetActive(false);
		Down2.SetActive(false);
		// Car2 returns to the pose captured in Start before physics is turned back on.
		Car2.transform.position=OriginalPositionTrailer;
		Car2.transform.eulerAngles=OriginalAngleTrailer;
		GP.GetComponent<GamePlayScript>().selectedCar.rigidbody.isKinematic=false;
		Car2.rigidbody.isKinematic=false;
		TrailerBoat2.rigidbody.isKinematic=false;
	}
	
	/// <summary>
	/// Ends docking. It hides the arm buttons and cancels pending arm moves, then waits one second
	/// while Update blocks base rotation, then calls RestartCar1.
	/// </summary>
	public void MoveBase()
	{
		UpBeam.SetActive(false);
		DownBeam.SetActive(false);
		Up2.SetActive(false);
		Down2.SetActive(false);

		BaseReset = true;
		isRotateLeft = false;
		isRotateRight = false;
		// Clearing isLift and isDrop discards any arm step that was requested but has not yet run.
		isLift = false;
		isDrop = false;
		StartCoroutine (Car1Start ());


	}

	IEnumerator Car1Start()
	{
		
		yield return new WaitForSeconds (1f);
		// Cleared before RestartCar1, which clears it again, so a direct call to RestartCar1 also
		// leaves it false.
		BaseReset = false;


		RestartCar1 ();

	}
	
	/// <summary>
	/// Reverses OnTriggerEnter's docking. It clears isDocked, hides the arm buttons, restores
	/// steering and controls, zeroes the yaw of Base and Car1, and releases the kinematic hold on
	/// selectedCar.
	/// </summary>
	public void RestartCar1()
	{
		GP.GetComponent<GamePlayScript>().isDocked=false;
		LeftBase.SetActive(false);
		RightBase.SetActive(false);
		UpBeam.SetActive(false);
		Up2.SetActive(false);
		DownBeam.SetActive(false);
		Down2.SetActive (false);
		// The steering texture removed at docking is reloaded from the Resources asset named
		// steering.
		GameObject.Find("boat1").GetComponent<Rotation>().texture_steering=(Texture2D)Resources.Load("steering", typeof(Texture2D));
		Gas.SetActive(true);
		gear.SetActive(true);
		Brake.SetActive(true);
		Car1.GetComponent<CarController>().apply_gas=true;
		Car1.GetComponent<CarController>().apply_brakes=true;
		// Base is zeroed in local space, Car1 in world space.
		Base.transform.localEulerAngles=new Vector3(0,0,0);
		Car1.transform.eulerAngles=new Vector3(0,0,0);
		MC.SendMessage("CameraSwitch1");
		isRotateLeft = false;
		isRotateRight = false;
		GP.GetComponent<GamePlayScript>().MyCameraButtonClicked() ;
		GP.GetComponent<GamePlayScript>().MyCameraButtonClicked() ;
		BaseReset = false;
		GP.GetComponent<GamePlayScript>().isDockedInside=false;
		// Writes LocalEulerCheck 0 to PlayerPrefs after isDocked and isDockedInside have both been
		// cleared on GamePlayScript.
		PlayerPrefs.SetInt("LocalEulerCheck",0);
		GP.GetComponent<GamePlayScript>().selectedCar.rigidbody.isKinematic=false;
	}
}
