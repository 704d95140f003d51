// Stand-in for Uniduino, the Arduino bridge (a device): a board that is there at once and keeps
// each pin's state for the host to read.
using System;

namespace Uniduino {

	public enum PinMode { OUTPUT }

	public class Arduino {
		public const int LOW = 0, HIGH = 1;
		public static Arduino global = new Arduino ();

		public readonly int[] pins = new int[14];

		public void Setup (Action connected) { connected (); }
		public void pinMode (int pin, PinMode mode) { }
		public void digitalWrite (int pin, int value) { pins [pin] = value; }
	}
}
