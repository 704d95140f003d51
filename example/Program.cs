using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays a scene in simulated time at 50 frames a second, as Unity would, and prints a
/// line whenever something a player would see or feel changes.
/// </summary>
public static class Program {
	const float dt = 0.02f;
	static readonly Dictionary<string, string> shown = new Dictionary<string, string> ();

	public static void Main (string[] args) {
		UnityEngine.Random.seed = 1;
		if (args.Length > 0 && args [0] == "range") {
			Range ();
		} else {
			Game ();
		}
	}

	static void Show (string key, object value) {
		string text = value.ToString ();
		if (shown.TryGetValue (key, out string old) && old == text) return;
		shown [key] = text;
		Console.WriteLine ("{0,7:F2}s  {1}: {2}", Time.time, key, text);
	}

	static void Game () {
		Scenes.Game ();
		Transform head = GameObject.Find ("OVRCameraController").transform;
		var gen = GameObject.Find ("GameObject").GetComponent<EnemyGenerator> ();
		var missiles = new HashSet<MyBulletGo1> ();
		for (int frame = 1; frame <= 480 * 50 && !shown.ContainsKey ("ClearTime"); frame++) {
			if (frame == 50) Input.held.Add (KeyCode.Return);
			var targets = UnityEngine.Object.FindObjectsOfType<WorldViewtoPortView1> ();
			// The player turns the head toward the nearest drone or turret, or reads the end screen while it shows.
			var nearest = targets.OrderBy (t => (t.transform.position - head.position).magnitude).FirstOrDefault ();
			var endSpace = GameObject.Find ("EndSpace(Clone)");
			if (endSpace != null) {
				head.LookAt (endSpace.transform.position);
			} else if (frame > 50 && nearest != null) {
				head.LookAt (nearest.transform.position);
			}
			Host.Step (dt);
			Input.held.Clear ();
			targets = UnityEngine.Object.FindObjectsOfType<WorldViewtoPortView1> ();
			missiles.UnionWith (UnityEngine.Object.FindObjectsOfType<MyBulletGo1> ());
			Show ("stage", gen.stage);
			Show ("enemies alive, locked", targets.Length + ", " + targets.Count (t => t.locked));
			Show ("kills", gen.totalkill);
			Show ("missiles launched", missiles.Count);
			// The countdown is shown once a second.
			foreach (TextMesh label in UnityEngine.Object.FindObjectsOfType<TextMesh> ())
				if (label.text != null && (label.gameObject.name != "Respawn" || frame % 50 == 0)) Show (label.gameObject.name, label.text);
			int[] pins = Uniduino.Arduino.global.pins;
			Show ("vest pins high", string.Join (" ", Enumerable.Range (0, pins.Length).Where (i => pins [i] == Uniduino.Arduino.HIGH)));
		}
	}

	static void Range () {
		Scenes.Range ();
		Transform head = GameObject.Find ("OVRCameraController").transform;
		var enemy = GameObject.Find ("Enemy");
		for (int frame = 1; frame <= 9 * 50; frame++) {
			// The head looks at "Enemy", away from it from 3 s to 6 s, then back.
			head.LookAt (enemy.transform.position + new Vector3 (frame > 150 && frame <= 300 ? 30f : 0f, 0f, 0f));
			Host.Step (dt);
			if (frame % 50 != 0) continue;
			Show ("Enemy locked", enemy.GetComponent<WorldViewtoPortView1> ().locked);
			Show ("cursor drawn", GUI.drawn.Any (d => d.image.name == "cursor"));
			Show ("bullets alive", UnityEngine.Object.FindObjectsOfType<MyBulletGo> ().Length);
			Show ("cube", GameObject.Find ("Cube").GetComponent<Renderer> ().material.color.Equals (Color.red) ? "red" : "blue");
			Show ("pointer locked", GameObject.Find ("Pointer").GetComponent<WorldViewtoPortView2> ().locked);
			foreach (GameObject finger in GameObject.Find ("Hands").GetComponent<LeapControll> ().FingerObjects)
				Show (finger.name, finger.transform.localPosition + (finger.GetComponent<Renderer> ().enabled ? " shown" : " hidden"));
			var renderers = UnityEngine.Object.FindObjectsOfType<Renderer> ();
			Show ("swords", renderers.Count (r => r.gameObject.name == "sword(Clone)"));
			Show ("balls", renderers.Count (r => r.gameObject.name == "ball(Clone)"));
			Vector3 f = GameObject.Find ("Daiza").transform.forward;
			Show ("turntable", Math.Round ((Math.Atan2 (f.x, f.z) * 180 / Math.PI + 360) % 360) + " degrees");
		}
	}
}
