/*
 * Gives a bullet a starting velocity of 5 away from OVRPlayerController, then each frame pulls it
 * toward the object named Enemy. The bullet destroys itself once that enemy is gone.
 */
using UnityEngine;

public class MyBulletGo : MonoBehaviour {

	GameObject enemy;


	// Use this for initialization
	void Start () {
		GameObject mycam = GameObject.Find("OVRPlayerController"); 
		enemy = GameObject.Find("Enemy"); 
		Vector3 dir = new Vector3(transform.position.x - mycam.transform.position.x, transform.position.y - mycam.transform.position.y, transform.position.z - mycam.transform.position.z).normalized; 
		float speed = 5.0f; 
		rigidbody.velocity = dir * speed; 


	}
	
	// Update is called once per frame
	void Update () { 

		if(enemy != null){
      iTween.MoveUpdate(this.gameObject, enemy.transform.position, 0.7f);
		}
		else
		{
			Destroy(this.gameObject); 
		}
	}
}
