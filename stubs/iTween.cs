// Replacement for iTween, the third-party tween library that the scripts call, written from its callers here:
// RotateBy turns the target about its own axes by "x", "y", "z" whole turns at "speed" degrees a second,
// linearly, once and with no delay, over the next frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	Vector3 turn;
	float degrees, speed, done;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void RotateBy(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.turn = new Vector3(Turns(args, "x"), Turns(args, "y"), Turns(args, "z"));
		tween.degrees = MathF.Sqrt(tween.turn.x * tween.turn.x + tween.turn.y * tween.turn.y + tween.turn.z * tween.turn.z);
		// This throws without "speed", where iTween falls back to a default duration.
		tween.speed = (float)args["speed"];
	}

	static float Turns(Hashtable args, string axis) {
		return args.ContainsKey(axis) ? (float)args[axis] * 360 : 0;
	}

	void Update() {
		float part = Math.Min(speed * Time.deltaTime / degrees, 1 - done);
		transform.Rotate(turn.x * part, turn.y * part, turn.z * part);
		done += part;
		if (done >= 1) enabled = false;
	}
}
