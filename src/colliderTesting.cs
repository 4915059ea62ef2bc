/*
 * Prints the tag of each collider that collides with this object.
 */
using UnityEngine;

public class colliderTesting : MonoBehaviour {

	void Start () {
	
	}


	void OnCollisionEnter(Collision other)
	{
		print("Testing : " + other.collider.tag);

	}


	void Update () {
	
	}
}
