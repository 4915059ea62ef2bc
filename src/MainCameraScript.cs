/*
 * Follows one of two cars: a CameraSwitch method picks the target, EnableSF turns following on,
 * and each Update then puts the camera at target plus offset.
 */
using UnityEngine;

public class MainCameraScript : MonoBehaviour {

	public GameObject Car1;
	public GameObject Car2;
	public GameObject target;
	public bool SF = false;
	public Vector3 offset = new Vector3 (0, 8, -15);

	public void EnableSF()
	{
		SF = true;
	}

	public void CameraSwitch()
	{
		target = Car2;
	}

	public void CameraSwitch1()
	{
		target = Car1;
	}

	void Update () {
		if (SF == true && target != null)
			transform.position = target.transform.position + offset;
	}
}
