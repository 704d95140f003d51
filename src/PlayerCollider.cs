/*
 * Tracks the player's life and shield and keeps this object 0.7 units below the parent. An enemy
 * bullet with hitLine set is destroyed and costs one life. It also enables the damage sphere's
 * LockOnEdge for 0.2 seconds, plays the sound and sends a hardware damage pulse. At zero life it
 * spawns the end scene, signals game over and stops shield regeneration. Regeneration adds one
 * shield point every ten seconds up to the maximum, and regen restarts it after a respawn.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollider : MonoBehaviour {
	public int life;
	public int maxlife = 10;
	public GameObject parent;
	public int shieldPoint;
	public int maxshieldpoint = 10;
	public GameObject damageSphere;
	public bool damaged;
	AudioSource audio;
	public GameObject uniduino;
	public bool gameEneded;
	public GameObject endSpace;

	// Use this for initialization
	void Start () {
		life = maxlife;
		shieldPoint = maxshieldpoint;
		StartCoroutine ("Regen");
		damageSphere.GetComponent<LockOnEdge> ().OnDisable ();
		audio = gameObject.GetComponent<AudioSource> ();
		uniduino = GameObject.Find("Uniduino");
	}

	public void regen(){
		StartCoroutine ("Regen");
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.position = new Vector3 (parent.transform.position.x,parent.transform.position.y -0.7f,parent.transform.position.z);
    }

    void OnTriggerEnter(Collider EnemyBullet)
    {
		if (EnemyBullet.gameObject.CompareTag ("EnemyBullet")){
			if (EnemyBullet.GetComponent <shot01>().hitLine) {
				Destroy (EnemyBullet.gameObject);
				// A hit during the 0.2-second damage window still costs life but does not restart
				// the window.
				if (damaged == false) {
					StartCoroutine ("damage");
				}
				// Once life is zero, later hits change nothing, so gameEnd runs only once per life
				// cycle.
				if (life > 0) {
					life--;
					if (life <= 0){
						gameEneded = true;
						gameEnd();
					}
				}
			}
			
		}
    }

	public void gameEnd(){
		Instantiate (endSpace, new Vector3 (-350f, -43f, -174f), Quaternion.identity);
		GameObject.Find ("Uniduino").GetComponent<uniduinoLogic> ().gameOver ();
		StopCoroutine ("Regen");
	}

	IEnumerator damage(){
		damageSphere.GetComponent<LockOnEdge> ().OnEnable ();
		audio.Play ();
		uniduino.GetComponent<uniduinoLogic> ().damage ();
		damaged = true;
		yield return new WaitForSeconds (0.2f);
		if (damaged == true) {
			damageSphere.GetComponent<LockOnEdge> ().OnDisable ();
			damaged = false;
		}
	}

	IEnumerator Regen(){
		while(true){
			if(shieldPoint < maxshieldpoint){
				shieldPoint ++;
			}
			yield return new WaitForSeconds(10f);
		}
	}
}
