/*
 * Clears the steering texture on boat1 when TTest is called.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

	public void TTest()
	{
		print("Jordan is a liar");
		GameObject.Find("boat1").GetComponent<Rotation>().texture_steering=null;
	}
}
