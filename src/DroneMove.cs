/*
 * Turns the drone once toward a target and keeps shooting true for 0.6 seconds after each lookat
 * call.
 */
using UnityEngine;
using System.Collections;

public class DroneMove : MonoBehaviour {

	public bool shooting;
	public GameObject enemy;

	void Start () {

	}
	
	void Update () {
	

	
	}

	public void lookat(Vector3 pos){
		shooting = true;
		StartCoroutine (task (pos));
	}

	IEnumerator task(Vector3 pos){
		// This is a single 60% Slerp step, not an animation, and the look direction is this
		// position minus pos.
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (transform.position - pos), 0.6f);
		yield return new WaitForSeconds (0.6f);
		shooting = false;


	}
}
