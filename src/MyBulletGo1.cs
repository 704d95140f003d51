/*
 * A homing bullet that does nothing until Create gives it a target. It then launches away from
 * OVRPlayerController, chases the target at speed 25, and is destroyed 15 seconds after it
 * appears.
 */
using UnityEngine;

public class MyBulletGo1 : MonoBehaviour {

	GameObject enemy; 

	public bool shooten;
	float time = 0;

	// Use this for initialization
	void Start () {



	}
	
	// Update is called once per frame
	void Update () { 

				// If the target is destroyed the bullet stops steering but stays alive until the
				// 15-second limit.
				if (shooten && enemy != null) {
						iTween.MoveUpdate (this.gameObject, iTween.Hash ("position", enemy.transform.position, "speed", 25.0f));
				}

				time = time + Time.deltaTime;

				if (time >= 15.0f) {
						Destroy (this.gameObject);
				}

	}

	public void Create(GameObject obj){

		GameObject mycam = GameObject.Find("OVRPlayerController"); 
		enemy = obj;
		Vector3 dir = new Vector3(transform.position.x - mycam.transform.position.x, transform.position.y - mycam.transform.position.y, transform.position.z - mycam.transform.position.z).normalized; 
		float speed = 5.0f; 
		rigidbody.velocity = dir * speed; 
		shooten = true;
	}
}
