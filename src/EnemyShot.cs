/*
 * Fires a bullet from this object every 4 seconds, or every 3.5 for a boss (1 second plus 3 or
 * 2.5), first turning the drone toward HitRange. Non-boss shooters are parented under GameObject.
 */
using UnityEngine;
using System.Collections;

public class EnemyShot : MonoBehaviour {

	public GameObject bullet;
	public GameObject Player;
	public GameObject drone;
	private DroneMove dronemove;
	public bool boss;


	void Start () {
		dronemove = drone.GetComponent<DroneMove>();
		GameObject gameObj = GameObject.Find ("GameObject");
		boss = gameObj.GetComponent<EnemyGenerator>().boss;
		if(boss){

		}else{
				// EnemyManager on GameObject counts its transform children as enemies, so this
				// puts the shooter in the lock-on list.
				transform.parent = gameObj.transform;
			}
		StartCoroutine ("task");
		// This comes after StartCoroutine, but task waits 1 second before it first uses Player.
		Player = GameObject.Find("HitRange");
	}

	void Update () {

	}

	IEnumerator task(){
		while (true) {
			yield return new WaitForSeconds (1.0f);
			dronemove.lookat(Player.transform.position);
			Instantiate (bullet, transform.position, Quaternion.identity);
			if(boss){
				yield return new WaitForSeconds (2.5f);
			}else{
				yield return new WaitForSeconds (3.0f);
			}
		
		}
	}
}
