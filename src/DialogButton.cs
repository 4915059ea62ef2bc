/*
 * Turns mouse-down and mouse-up messages on its object into two events, each passing the object;
 * with no subscriber, nothing happens.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour {

	public delegate void ClickEvent(GameObject Sender);
	public event ClickEvent TouchDown_Click_Event;
	public event ClickEvent TouchUp_Click_Event;

	void OnMouseDown () {
		if (TouchDown_Click_Event != null)
			TouchDown_Click_Event (gameObject);
	}

	void OnMouseUp () {
		if (TouchUp_Click_Event != null)
			TouchUp_Click_Event (gameObject);
	}
}
