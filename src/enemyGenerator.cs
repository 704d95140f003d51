/*
 * Runs the waves as a chain of coroutines. start launches stage1, and each stage spawns enemies at
 * the origin on a timer and watches enemykilled, which CollideDestory raises. When the count
 * reaches the stage's max, the stage starts the next one and zeroes the count. stage5 leads to
 * stage9, which switches the music and spawns the boss; clear plays the clear song and spawns the
 * clear area. time counts up from start onward.
 */
using UnityEngine;
using System.Collections;

public class EnemyGenerator : MonoBehaviour {

	public GameObject enemy;

	public bool gameStarted;	

	public int stage;
	/// <summary>
	/// This counts kills in the current stage only, while totalkill is never reset here.
	/// </summary>
	public int enemykilled;

	public int totalkill;
	
	public float time;
	public bool countup;

	public bool boss;

	public bool shootable = true;

	public GameObject bossObj;
	public GameObject audioN;
	public GameObject audioB;
	public GameObject clearSpace;

	// Use this for initialization
	void Start () {
			shootable = true;
	
	}
	
	// Update is called once per frame
	void Update () {

		if (countup) {
			time = time + Time.deltaTime;		
		}
	}

	/// <summary>
	/// Does nothing unless gameStarted is already true. Then it starts stage 1 and the clock.
	/// </summary>
	public void start(){

		if (gameStarted) {

			StartCoroutine("stage1");
			countup = true;
		}
	}
	
	/// <summary>
	/// Spawns i enemies, all at the world origin with no rotation.
	/// </summary>
	public void generate(int i){
		
		for(int a =0;a<i;a++){
			Instantiate(enemy, Vector3.zero, Quaternion.identity);
		}		
	}

	IEnumerator stage1(){
		stage = 1;
		yield return new WaitForSeconds (2f);
		generate (1);
		
		while (true) {
		if (enemykilled >= 1) {
				// Stopping by name and then starting the next stage keeps one stage loop running
				// at a time.
				StopCoroutine ("stage1");
						StartCoroutine ("stage2");
						enemykilled = 0;
				}

				yield return new WaitForSeconds (0.1f);
		}
	}

	IEnumerator stage2(){
		stage = 2;
		int now = 0;
		int max = 4;
		yield return new WaitForSeconds (2f);


		while (true) {
			// With now <= max, now goes 0 to 4 and five enemies appear, 7 seconds apart, while
			// only 4 kills are needed to move on.
			if (now <= max && shootable == true) {
				generate (1);
				now ++;
			}

			yield return new WaitForSeconds (7);
			
			// Kills are checked only after each 7-second wait, so moving on can trail the last
			// kill by up to 7 seconds.
			if (enemykilled >= max) {
				StopCoroutine ("stage2");
				StartCoroutine ("stage3");
				enemykilled = 0;
			}

			
		}
	}

	IEnumerator stage3(){
		stage = 3;
		int now = 0;
		int max = 8;
		yield return new WaitForSeconds (2f);
		

		
		while (true) {
			// Batches are spawned at now 0, 2, 4, 6 and 8, which makes ten enemies 12 seconds
			// apart for 8 required kills.
			if (now <= max && shootable == true) {
				generate (2);
				now +=2;
			}
			
			yield return new WaitForSeconds (12);
			
			if (enemykilled >= max) {
				StopCoroutine ("stage3");
				StartCoroutine ("stage4");
				enemykilled = 0;
			}
			
			
		}
	}

	IEnumerator stage4(){
		stage = 4;
		int now = 0;
		int max = 8;
		yield return new WaitForSeconds (2f);
		
		
		
		while (true) {
			// This is the same count as stage3, ten enemies for 8 kills, but 7 seconds apart.
			if (now <= max && shootable) {
				generate (2);
				now +=2;

			}
			
			yield return new WaitForSeconds (7);
			
			if (enemykilled >= max) {
				StopCoroutine ("stage4");
				StartCoroutine ("stage5");
				enemykilled = 0;
			}
			
			
		}
	}

	IEnumerator stage5(){
		stage = 5;
		int now = 0;
		int max = 9;
		yield return new WaitForSeconds (2f);
		
		
		
		while (true) {
	
			// Kills are checked before spawning here, and the loop breaks after starting stage9.
			if (enemykilled >= max) {
				StopCoroutine ("stage5");
				StartCoroutine ("stage9");
				enemykilled = 0;
				break;
			}

			// With now < max, batches come at now 0, 3 and 6, exactly 9 enemies 15 seconds apart.
			if (now < max && shootable) {
				generate (3);
				now +=3;
			}
			yield return new WaitForSeconds (15);
			
			
			
		}
	}

	IEnumerator stage9(){
		stage = 9;
		// Each audioManager plays or stops according to its own bosssong flag, so calling both
		// swaps the normal track for the boss track.
		audioN.GetComponent<audioManager> ().boss ();
		audioB.GetComponent<audioManager> ().boss ();


		yield return new WaitForSeconds (2f);

		// EnemyShot, shot01 and MuBulletShot2 read boss to change timing, spread and targeting, so
		// it is set before the boss appears.
		boss = true;
		Instantiate (bossObj, new Vector3 (-731.8458f, 400.6419f, 207.4593f), Quaternion.identity);
	}

	public void clear(){
		// Only audioB gets cleared(), which plays or stops it according to its clear flag.
		audioB.GetComponent<audioManager> ().cleared ();
		Instantiate (clearSpace, new Vector3 (-350.1591f, -103.16864f, -172.737f), Quaternion.identity);
	}
	

}
