/*
 * Fires a copy of the bullet prefab from the tip every half second while the enemy found by name
 * reports locked, and stops firing when the lock drops.
 */
using UnityEngine;
using System.Collections;

public class MyBulletShot1 : MonoBehaviour {
	public GameObject bullet;
	public GameObject tip;
	public GameObject enemy;
	private GameObject[] lockedenemies;
	private bool coroutineStatus;

	// Use this for initialization
	void Start () {
		enemy = GameObject.Find ("Enemy");
	}
	
	// Update is called once per frame
	void Update () {
		if (enemy != null) {
			bool enemyLocked = enemy.GetComponent<WorldViewtoPortView1> ().locked;

			if (enemyLocked) {
				// The flag keeps Update from starting a second firing loop on each frame of a held
				// lock.
				if (coroutineStatus == false) {
					StartCoroutine ("task");
					coroutineStatus = true;
				}
			} else {
				StopCoroutine ("task");
				coroutineStatus =false;
			}
		}
	}

	IEnumerator task() {

		while (true) {
			// The loop also ends on its own once the enemy object is destroyed.
			if (enemy != null) {
				Instantiate (bullet, tip.transform.position, Quaternion.identity);
				yield return new WaitForSeconds(0.5f);
			}else{
				break;
			}
		}
	}
}
