/*
 * Holds only the steering texture, which the tests expect docking to clear.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

	public Texture2D texture_steering;
}
