/*
 * Spawns one bullet every second at a random point 20 units from Player, in a coroutine started
 * from Start that loops while this object is active.
 */
using UnityEngine;
using System.Collections;

public class BulletCreationShot : MonoBehaviour {

	public GameObject bullet;
	public GameObject Player;

	// Use this for initialization
	void Start () {
		StartCoroutine("task");
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	IEnumerator task(){
		while (true) {
				float x = Random.Range (-10.0f, 10.0f);
				float y = Random.Range (0.0f, 10.0f);
				float z = Random.Range (-10.0f, 10.0f);

				float px = Player.transform.position.x;
				float py = Player.transform.position.y;
				float pz = Player.transform.position.z;

				// Normalizing the random vector fixes the distance at 20; y is drawn from 0 to 10,
				// so every spawn point is at or above Player's height.
				Vector3 norm = new Vector3 (x, y, z).normalized;
				float distance = 20.0f;
				Vector3 createPosition = new Vector3 (px + norm.x * distance, py + norm.y * distance, pz + norm.z * distance);

				Instantiate (bullet, createPosition, Quaternion.identity);
				
				yield return new WaitForSeconds (1f);

		}
		
	}
}
