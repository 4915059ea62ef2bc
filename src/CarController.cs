/*
 * Public gas and brake flags, both true at start, that the tests read after docking.
 */
using UnityEngine;

public class CarController : MonoBehaviour {

	public bool apply_gas = true;
	public bool apply_brakes = true;
}
