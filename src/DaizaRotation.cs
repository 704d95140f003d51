using UnityEngine;

public class DaizaRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// 30 degrees per second about y, so one turn every 12 seconds.
		transform.Rotate (new Vector3 (0f, 30.0f, 0f) * Time.deltaTime);
	}
}
