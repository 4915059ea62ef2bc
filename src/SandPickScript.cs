/*
 * A load count and two pick flags, read and set by truck loading.
 */
using UnityEngine;

public class SandPickScript : MonoBehaviour {

	public int count = 0;
	public bool pick1 = false;
	public bool pick3 = false;
}
