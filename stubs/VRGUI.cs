// Stand-in for VRGUI, the Oculus Rift integration's GUI base class: its OnGUI calls OnVRGUI each frame.
using UnityEngine;

public abstract class VRGUI : MonoBehaviour {
	public abstract void OnVRGUI ();

	void OnGUI () {
		OnVRGUI ();
	}
}
