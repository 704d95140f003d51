using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives a scene the way Unity and a player would: frames of 0.02 s, held keys, objects that touch.
/// </summary>
static class Play {
	public static EnemyGenerator Gen { get { return GameObject.Find ("GameObject").GetComponent<EnemyGenerator> (); } }
	public static Transform Head { get { return GameObject.Find ("OVRCameraController").transform; } }
	public static int[] Pins { get { return Uniduino.Arduino.global.pins; } }

	public static void NewGame () {
		UnityEngine.Random.seed = 1;
		Scenes.Game ();
	}

	public static void Run (float seconds, Action eachFrame = null) {
		for (int i = 0; i < Math.Round (seconds / 0.02f); i++) {
			if (eachFrame != null) eachFrame ();
			Host.Step (0.02f);
		}
	}

	public static void Press () {
		Input.held.Add (KeyCode.Return);
		Host.Step (0.02f);
		Input.held.Clear ();
	}

	// An object with the tag that meets the target in the next frame.
	public static GameObject Touch (GameObject target, string tag) {
		var g = new GameObject ("touch") { tag = tag };
		g.AddComponent<SphereCollider> ();
		g.transform.position = target.transform.position;
		Host.Step (0.02f);
		return g;
	}

	// An enemy shot, as EnemyShot fires it.
	public static GameObject Shot (Vector3 position) {
		return (GameObject)UnityEngine.Object.Instantiate (Gen.enemy.GetComponent<EnemyShot> ().bullet, position, Quaternion.identity);
	}
}
