/*
 * Handles the bucket emptying into the truck. It acts when a Bucket-tagged collider enters while
 * GamePlayScript reports isDocked, and branches on the count and pick flags of SandPickScript on
 * Sand. Count 0 with pick1 shows the truck load, plays down3 in reverse and shows dust for two
 * seconds. Count 2 with pick3 plays down1 in reverse, lowers the arm afterwards, and after one
 * second changes the camera and calls SwitchCarScript.Boat2Start. Both branches raise count and
 * hide the bucket's load.
 */
using UnityEngine;
using System.Collections;

public class TruckSandScript : MonoBehaviour {

	public GameObject TruckSand;
	public GameObject BuckSand;
	public GameObject Sand;
	public GameObject Boat2;
	public GameObject Trailer2;
	public GameObject CarSwitch;

	public GameObject MainBeam;
	public GameObject SmallBeam;
	public GameObject Bucket;
	public GameObject Dust;
	public GameObject GP;


	void Start () {
		// Found by name, overriding any Inspector value; the truck load stays hidden until the
		// first dump.
		GP = GameObject.Find ("GamePlay");
		TruckSand.SetActive (false);
	
		Dust.GetComponent<Renderer>().enabled = false;
	}

	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{

		
		// Only a Bucket-tagged collider counts, and only while docked.
		if (other.collider.tag == "Bucket" && GP.GetComponent<GamePlayScript> ().isDocked == true) {
			
			// Each stage raises count (0 to 1, or 2 to 3), so the same stage does not repeat on
			// the next entry.
			if (Sand.GetComponent<SandPickScript> ().count == 0 && Sand.GetComponent<SandPickScript> ().pick1 == true) {

				TruckSand.SetActive (true);
				StartCoroutine (WaitForDown3 ());


				// A speed of -1 plays the clip in reverse.
				TruckSand.animation ["down3"].speed = -1f;
				TruckSand.animation.Play ("down3");
				Sand.GetComponent<SandPickScript> ().count = Sand.GetComponent<SandPickScript> ().count + 1;
				BuckSand.SetActive (false);

			} else if (Sand.GetComponent<SandPickScript> ().count == 2 && Sand.GetComponent<SandPickScript> ().pick3 == true) {

				// The two lists do the same thing, so together Level1 to Level10 show TruckSand
				// and any other level leaves it as it is.
				if (Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level2"|| Application.loadedLevelName == "Level3") 
				{
					TruckSand.SetActive (true);
				}
				if (Application.loadedLevelName == "Level10" || Application.loadedLevelName == "Level6" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level8"|| Application.loadedLevelName == "Level9") 
				{
					TruckSand.SetActive (true);
				}
				
				// Dust appears 0.1 s after entry; Truck2Start hides it at 1 s, before WaitForDown1
				// turns it off at 2.1 s.
				StartCoroutine (WaitForDown1 ());

				TruckSand.animation ["down1"].speed = -1f;
				TruckSand.animation.Play ("down1");
				Sand.GetComponent<SandPickScript> ().count = Sand.GetComponent<SandPickScript> ().count + 1;
				BuckSand.SetActive (false);

			    StartCoroutine (Truck2Start());
			}
		}
	}

	IEnumerator WaitForDown3()
	{
		
		yield return new WaitForSeconds (0.1f);
		Dust.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds (2f);
		Dust.GetComponent<Renderer>().enabled = false;
		
	}
	IEnumerator WaitForDown1()
	{
		
		yield return new WaitForSeconds (0.1f);
		Dust.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds (2f);
		Dust.GetComponent<Renderer>().enabled = false;
		// Lowers the arm by 10.8, 21.6 and 32.4 degrees, the same amounts as SwitchCarScript's
		// drop step.
		iTween.RotateBy (MainBeam, iTween.Hash ("x", 0.03f, "easetype", "linear", "looptype", "none", "delay", 0, "speed", 30.0f));
		iTween.RotateBy (SmallBeam, iTween.Hash ("x", 0.06f, "easetype", "linear", "looptype", "none", "delay", 0, "speed", 20.0f));
		iTween.RotateBy (Bucket, iTween.Hash ("x", 0.09f, "easetype", "linear", "looptype", "none", "delay", 0, "speed", 20.0f));

	}

	IEnumerator Truck2Start()
	{
		print ("Car2 started");
		yield return new WaitForSeconds (1);
		Dust.GetComponent<Renderer>().enabled = false;
		GP.GetComponent<GamePlayScript> ().CameraChange ();
		// Starts the hand-off to Car2, which waits another second on its own.
		CarSwitch.GetComponent<SwitchCarScript> ().Boat2Start ();
	}

}
