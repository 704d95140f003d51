// Stand-in for the Leap Motion SDK (a device): the host sets the finger tips it sees in
// Controller.tips (millimetres above the device), and each frame hands them out.
using System;
using System.Linq;

namespace Leap {

	public class Vector {
		public float x, y, z;

		public Vector (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector operator * (Vector v, float s) { return new Vector (v.x * s, v.y * s, v.z * s); }
	}

	public class Finger {
		public bool IsValid;
		public Vector TipPosition;
	}

	public class FingerList {
		readonly Finger[] fingers;

		internal FingerList (Finger[] fingers) { this.fingers = fingers; }

		public int Count { get { return fingers.Length; } }
		// An invalid finger past the end.
		public Finger this [int index] { get { return index < fingers.Length ? fingers [index] : new Finger (); } }
	}

	public class InteractionBox {
		// A fixed box: x and z from -100 to 100, y from 50 to 350.
		public Vector NormalizePoint (Vector position) {
			return new Vector (Unit (position.x, -100f, 200f), Unit (position.y, 50f, 300f), Unit (position.z, -100f, 200f));
		}

		static float Unit (float v, float min, float size) { return Math.Clamp ((v - min) / size, 0f, 1f); }
	}

	public class Frame {
		public FingerList Fingers;
		public InteractionBox InteractionBox = new InteractionBox ();
	}

	public class Controller {
		public static Vector[] tips = new Vector[0];

		public Frame Frame () {
			return new Frame { Fingers = new FingerList (tips.Select (t => new Finger { IsValid = true, TipPosition = t }).ToArray ()) };
		}
	}
}
