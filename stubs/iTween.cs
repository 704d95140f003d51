// Stand-in for the iTween motion plug-in and its iTweenPath component: a small working replacement
// that moves an object in straight lines through points, at a speed or in a time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	Vector3[] points;
	int next;
	float speed;
	bool orientToPath;
	string oncomplete;

	// Keys match whatever their case.
	public static Hashtable Hash (params object[] args) {
		var h = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h [args [i]] = args [i + 1];
		return h;
	}

	// One move per object: a new one replaces the running one, which then sends no oncomplete.
	public static void MoveTo (GameObject target, Hashtable args) {
		iTween t = target.GetComponent<iTween> () ?? target.AddComponent<iTween> ();
		t.points = args ["path"] as Vector3[] ?? new [] { (Vector3)args ["position"] };
		t.next = 0;
		t.orientToPath = args ["orientToPath"] is bool o && o;
		t.oncomplete = args ["oncomplete"] as string;
		if (args.ContainsKey ("speed")) {
			t.speed = Convert.ToSingle (args ["speed"]);
		} else {
			float length = 0f;
			Vector3 from = target.transform.position;
			foreach (Vector3 p in t.points) { length += (p - from).magnitude; from = p; }
			t.speed = length / Convert.ToSingle (args ["time"]);
		}
	}

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		MoveTo (target, Hash ("position", position, "time", time));
	}

	public static void MoveAdd (GameObject target, Hashtable args) {
		args ["position"] = target.transform.position + new Vector3 (0f, Convert.ToSingle (args ["y"]), 0f);
		MoveTo (target, args);
	}

	// One step toward the position in this frame: the share of the way that this frame is of time.
	public static void MoveUpdate (GameObject target, Vector3 position, float time) {
		Transform t = target.transform;
		t.position += (position - t.position) * Math.Min (1f, Time.deltaTime / time);
	}

	// One step toward the position in this frame, at speed.
	public static void MoveUpdate (GameObject target, Hashtable args) {
		Transform t = target.transform;
		Vector3 d = (Vector3)args ["position"] - t.position;
		float step = Convert.ToSingle (args ["speed"]) * Time.deltaTime;
		t.position += d.magnitude > step ? d.normalized * step : d;
	}

	void Update () {
		float step = speed * Time.deltaTime;
		while (points != null) {
			Vector3 d = points [next] - transform.position;
			if (orientToPath && d.magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation (d);
			if (d.magnitude > step) {
				transform.position += d.normalized * step;
				return;
			}
			transform.position = points [next];
			step -= d.magnitude;
			if (++next == points.Length) {
				points = null;
				if (oncomplete != null) gameObject.SendMessage (oncomplete);
				return;
			}
		}
	}
}

public class iTweenPath : MonoBehaviour {
	public string pathName;
	public Vector3[] nodes;

	public static Vector3[] GetPath (string requestedName) {
		foreach (iTweenPath p in Host.Live<iTweenPath> ()) if (p.pathName == requestedName) return (Vector3[])p.nodes.Clone ();
		return null;
	}
}
