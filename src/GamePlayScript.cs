/*
 * Holds shared play state: the docked flags, the selected car, the animation mode and an inside
 * camera, which its methods toggle, turn on or turn off. ResetAll clears only the two docked
 * flags.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour {

	public bool isDocked = false;
	public bool isDockedInside = false;
	public GameObject selectedCar;
	public int AnimationMode = 0;
	public GameObject InsideCamera;

	public void MyCameraButtonClicked()
	{
		InsideCamera.SetActive (!InsideCamera.activeSelf);
	}

	public void InsideViewSwitchOn()
	{
		InsideCamera.SetActive (true);
		isDockedInside = true;
	}

	public void CameraChange()
	{
		InsideCamera.SetActive (false);
	}

	public void ResetAll()
	{
		isDocked = false;
		isDockedInside = false;
	}
}
