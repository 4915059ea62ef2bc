using UnityEngine;

public class TestRecording : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Start is set two seconds after load. End is set two seconds after that.
		Invoke ("StartAnim", 2);

	}

	public void StartAnim()
	{
		gameObject.GetComponent<Animator> ().SetBool ("Start", true);
						Invoke ("EndAnim", 2);
	}
	public void EndAnim()
	{
		gameObject.GetComponent<Animator> ().SetBool ("Start", false);
		gameObject.GetComponent<Animator> ().SetBool ("End", true);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
